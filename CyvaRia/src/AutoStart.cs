/*
 * Stores the running executable's path in the current user's Run registry key, which Windows reads
 * at logon, or removes it, and reports whether the stored entry matches this executable.
 */
using System;
using Microsoft.Win32;

namespace CyvaRia
{
    /// <summary>
    /// Helper functions to enable/disable automatic program execution at system start
    /// </summary>
    public static class AutoStart
    {
        /// <summary>
        /// Key under HKEY_CURRENT_USER, so enabling needs no machine-wide rights.
        /// </summary>
        private const string RegKey = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";

        /// <summary>
        /// Enable/disable if the programs should be called automatically at startup
        /// </summary>
        public static bool Enabled // property
        {
            get
            {
                using (RegistryKey reg = Registry.CurrentUser.OpenSubKey(RegKey))
                {
                    if (reg == null) return false;
                    string path = (string)reg.GetValue(Misc.ExeName);
                    if (path == null) return false;
                    // Both sides are lowered, so an entry differing only in letter case still
                    // counts as enabled.
                    return (path.ToLower() == Misc.ExePath.ToLower());
                }
            }
            set
            {
                RegistryKey reg;
                if (value)
                {
                    // CreateSubKey opens the key for writing and creates it if it is absent.
                    reg = Registry.CurrentUser.CreateSubKey(RegKey);
                    if (reg == null)
                        throw new Exception("Can not create registry entry");
                    reg.SetValue(Misc.ExeName, Misc.ExePath);
                }
                else
                {
                    // Opened writable because DeleteValue needs it; its false argument makes a
                    // missing value no error.
                    reg = Registry.CurrentUser.OpenSubKey(RegKey, true);
                    if (reg != null)
                        reg.DeleteValue(Misc.ExeName, false);
                }
                // Closes whichever key was opened; it is null when disabling found no key.
                reg?.Dispose();
            }
        }
    }
}
