/*
 * Exception type that only passes its message to the base Exception.
 */
using System;
namespace CyvaRia
{
    public class CyvaRiaException : Exception
    {
        public CyvaRiaException(string msg) : base(msg)
        {
        }
    }
}
