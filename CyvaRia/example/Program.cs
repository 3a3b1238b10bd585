/*
 * Runs a sample of CyvaRia's calls on the first command-line argument, or a fixed greeting when
 * none is given. It encrypts and decrypts the text, prints its MD5 hash, and writes it through
 * Config to an INI file in the temp folder before reading it back. It then evaluates an expression
 * built from the text's length and logs a line.
 */
using System;
using System.IO;
using CyvaRia;

#pragma warning disable CS0612 // Config is marked obsolete
namespace CyvaRiaExample
{
    /// <summary>
    /// A few of CyvaRia's calls on the text given as the first argument
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            string text = args.Length > 0 ? args[0] : "Hello, CyvaRia";

            var crypto = new Cryptography("my password", "my vector");
            string secret = crypto.Encrypt(text);
            Console.WriteLine("Encrypted: {0}", secret);
            Console.WriteLine("Decrypted: {0}", crypto.Decrypt(secret));
            Console.WriteLine("MD5:       {0}", Cryptography.CalculateMD5Hash(text));

            string file = Path.Combine(Path.GetTempPath(), "CyvaRiaExample.ini");
            var config = new Config(file);
            config["Example", "Text"] = text;
            config.Save();
            Console.WriteLine("Config {0} holds: {1}", file, new Config(file)["Example", "Text"]);

            // For the default "Hello, CyvaRia" (14 characters), the expression is 6*7+14.
            using (var evaluator = new Evaluator())
                Console.WriteLine("6*7+{0} = {1}", text.Length, evaluator.EvaluateNumber("6*7+" + text.Length));

            Alerts.LogLevel = Alerts.LogLevels.ALL;
            Alerts.Log("The example ran on '{0}'", text);
            Console.WriteLine("Logged to: {0}", Alerts.LogFile);
        }
    }
}
