/*
 * xUnit tests of the CyvaRia helpers: logging through Alerts, AutoStart, the Config and Config2
 * files, Cryptography, Evaluator, string extension methods, and backup of application settings.
 * Each test class derives from TempDir, so every test writes into its own new temporary folder,
 * which is deleted afterwards. Several tests set static members such as Alerts.LogFile,
 * Alerts.LogLevel, Alerts.MaxFileSize and Cryptography.TrimTrailingEq. The assembly attribute
 * below runs the tests one at a time so that these shared values don't clash.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using CyvaRia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

#pragma warning disable CS0612 // Config and Config2 are marked obsolete
namespace Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test and disposes it afterwards, so each test gets a
    /// fresh folder.
    /// </summary>
    public class TempDir : IDisposable
    {
        protected readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        protected string PathOf(string name) => Path.Combine(dir, name);

        /// <summary>
        /// Deletes the folder recursively, together with every file the test wrote into it.
        /// </summary>
        public virtual void Dispose() => Directory.Delete(dir, true);
    }

    public class CyvaRiaTests : TempDir
    {
        [Fact]
        public void AlertsLogsByLevelAndDeletesTheLog()
        {
            // Alerts keeps its settings in static members, so each test points the log at its own
            // temporary file.
            Alerts.LogFile = PathOf("app.log");
            // At WARNING the Info call below is expected to write nothing, while Warning and Error
            // are both written.
            Alerts.LogLevel = Alerts.LogLevels.WARNING;
            Alerts.Info("info {0}", 1);
            Alerts.Warning("warned {0}", 2);
            Alerts.Error("failed {0}", 3);
            string log = File.ReadAllText(Alerts.LogFile);
            Assert.DoesNotContain("info 1", log);
            Assert.Contains("Warning", log);
            Assert.Contains("warned 2", log);
            Assert.Contains("failed 3", log);
            // LastMessage holds the format string as it was passed, "failed {0}", not the
            // formatted "failed 3".
            Assert.Equal("failed {0}", Alerts.LastMessage);
            // An exception whose message has braces must still be logged word for word.
            Alerts.Error(new Exception("bad {brace}"));
            Assert.Contains("bad {brace}", File.ReadAllText(Alerts.LogFile));

            Alerts.LogLevel = Alerts.LogLevels.NONE;
            Alerts.Error("silent");
            Assert.DoesNotContain("silent", File.ReadAllText(Alerts.LogFile));

            // DeleteLogFile reports true once the file is gone. Switching LogDir to USER then
            // moves the log to ExeName.log in the user folder. Setting CUSTOM directly is refused.
            Assert.True(Alerts.DeleteLogFile());
            Assert.False(File.Exists(Alerts.LogFile));
            Alerts.LogDir = Alerts.LogDirectory.USER;
            Assert.Equal(Misc.GetUserPath("log"), Alerts.LogFile);
            Assert.Throws<InvalidOperationException>(() => Alerts.LogDir = Alerts.LogDirectory.CUSTOM);
        }

        [Fact]
        public void AlertsRotatesAFullLog()
        {
            Alerts.LogFile = PathOf("rotate.log");
            Alerts.LogLevel = Alerts.LogLevels.ALL;
            // A limit of 10 is shorter than "first line", so the second Log call finds the file
            // full and rotates it. The finally block restores the large limit for later tests.
            Alerts.MaxFileSize = 10;
            try
            {
                Alerts.Log("first line");
                Alerts.Log("second line");
            }
            finally
            {
                Alerts.MaxFileSize = 10485760;
            }
            // Exactly one other file must exist: the rotated log, holding only the first line.
            var rotated = Directory.GetFiles(dir).Single(file => file != Alerts.LogFile);
            Assert.Contains("first line", File.ReadAllText(rotated));
            Assert.DoesNotContain("first line", File.ReadAllText(Alerts.LogFile));
            Assert.Contains("second line", File.ReadAllText(Alerts.LogFile));
        }

        [Fact]
        public void AutoStartTurnsTheRunEntryOnAndOff()
        {
            AutoStart.Enabled = true;
            Assert.True(AutoStart.Enabled);
            // Turning the setting off last leaves it off once the test ends.
            AutoStart.Enabled = false;
            Assert.False(AutoStart.Enabled);
        }

        [Fact]
        public void ConfigSavesKeysAndCategoriesAndReadsThemBack()
        {
            // Neither the file nor its conf folder exists yet, but IsLoaded is expected to be true
            // and Save must still succeed.
            var config = new Config(PathOf("conf/app.ini"));
            Assert.True(config.IsLoaded);
            config["Name"] = "value";
            config["Count"] = "42";
            // The two-key indexer stores Width under the category Window, which BuildHash later
            // keys as "Window::Width".
            config["Window", "Width"] = "800";
            Assert.True(config.Save());

            var loaded = new Config(PathOf("conf/app.ini"));
            Assert.True(loaded.IsLoaded);
            Assert.Equal("value", loaded["Name"]);
            Assert.Equal(42, loaded.Get("Count", 0));
            Assert.Equal(800, loaded.Get("Window", "Width", 0));
            // A missing key gives the supplied default through Get, and an empty string rather
            // than null through the indexer.
            Assert.Equal(7, loaded.Get("Missing", 7));
            Assert.Equal("", loaded["Missing"]);
            var hash = loaded.BuildHash();
            Assert.Equal("800", hash["Window::Width"]);
            Assert.Equal("value", hash["Name"]);
            // ReturnCase changes only how values are returned: the stored "value" reads back as
            // "VALUE".
            loaded.ReturnCase = Config.ReturnCaseEnum.UPPER;
            Assert.Equal("VALUE", loaded["Name"]);

            // Assigning null removes the key altogether.
            loaded["Window", "Width"] = null;
            Assert.False(loaded.BuildHash().ContainsKey("Window::Width"));
        }

        [Fact]
        public void ConfigAutoSaveWritesAtOnceAndReadOnlyRefusesChanges()
        {
            // With AutoSave on, each assignment is written at once, so a second Config on the same
            // file sees it without calling Save.
            var config = new Config(PathOf("auto.ini")) { AutoSave = true };
            config["Key"] = "saved";
            Assert.Equal("saved", new Config(PathOf("auto.ini"))["Key"]);

            // Setting ReadOnly also turns AutoSave off. Assignment and Save then both throw, and
            // the stored value is kept.
            config.ReadOnly = true;
            Assert.False(config.AutoSave);
            Assert.Throws<NotSupportedException>(() => config["Key"] = "changed");
            Assert.Throws<NotSupportedException>(() => config.Save());
            Assert.Equal("saved", config["Key"]);
        }

        [Fact]
        public void ConfigLoadDefaultReadsAnotherFile()
        {
            // The file takes the XML form with a Configuration root, despite its .ini extension.
            File.WriteAllText(PathOf("default.ini"), "<Configuration><Key>default</Key></Configuration>");
            var config = new Config(PathOf("user.ini"));
            config["Key"] = "user";
            // LoadDefault replaces the values in memory with those of another file, turning "user"
            // into "default". A missing file gives false. Load then rereads the instance's own
            // file, which was never saved, so Key reads "".
            Assert.True(config.LoadDefault(PathOf("default.ini")));
            Assert.Equal("default", config["Key"]);
            Assert.False(config.LoadDefault(PathOf("none.ini")));
            Assert.True(config.Load());
            Assert.Equal("", config["Key"]);
        }

        [Fact]
        public void Config2ReadsUserFirstOrSystemFirst()
        {
            File.WriteAllText(PathOf("sys.ini"), "<Configuration><Both>system</Both><SysOnly>s</SysOnly></Configuration>");
            // Config2 reads from a user file and a system file. At first the user value wins, and
            // keys found only in the system file are still found there.
            var config = new Config2(PathOf("user.ini"), PathOf("sys.ini"));
            config["Both"] = "user";
            config["UserOnly"] = "u";
            Assert.Equal("user", config["Both"]);
            Assert.Equal("s", config["SysOnly"]);

            // With UserFirst false the system value wins, while keys found only in the user file
            // still come from it. Assignment is refused in this mode.
            config.UserFirst = false;
            Assert.Equal("system", config["Both"]);
            Assert.Equal("u", config["UserOnly"]);
            Assert.Throws<NotSupportedException>(() => config["Both"] = "refused");

            // Save still works and writes the user values, as the new Config2 reading "user"
            // shows.
            Assert.True(config.Save());
            config.UserFirst = true;
            Assert.Equal("user", new Config2(PathOf("user.ini"), PathOf("sys.ini"))["Both"]);
        }

        [Fact]
        public void CryptographyEncryptsDecryptsAndHashes()
        {
            // An empty password makes the constructor throw ArgumentException, as checked at the
            // end.
            var crypto = new Cryptography("password", "vector");
            string secret = crypto.Encrypt("Hello, wörld");
            Assert.NotEqual("Hello, wörld", secret);
            Assert.Equal("Hello, wörld", crypto.Decrypt(secret));
            Assert.Equal("Hello, wörld", Cryptography.Decrypt(Cryptography.Encrypt("Hello, wörld", "password", "vector"), "password", "vector"));
            Assert.Equal("", crypto.Encrypt(""));
            // TrimTrailingEq is static, so the finally block resets it. The round trip must still
            // succeed without trailing '=' padding.
            Cryptography.TrimTrailingEq = true;
            try
            {
                Assert.Equal("Hello, wörld", crypto.Decrypt(crypto.Encrypt("Hello, wörld")));
            }
            finally
            {
                Cryptography.TrimTrailingEq = false;
            }

            // The string, file and stream forms must all give the same hash for the same three
            // bytes. WriteAllText writes UTF-8 without a byte order mark, so the file holds
            // exactly the bytes of "abc".
            Assert.Equal("kAFQmDzST7DWlj99KOF/cg==", Cryptography.CalculateMD5Hash("abc"));
            File.WriteAllText(PathOf("abc.txt"), "abc");
            Assert.Equal("kAFQmDzST7DWlj99KOF/cg==", Cryptography.GetMD5HashFromFile(PathOf("abc.txt")));
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes("abc")))
                Assert.Equal("kAFQmDzST7DWlj99KOF/cg==", Cryptography.CalculateMD5Hash(stream));

            Assert.Equal(32, Cryptography.GenerateKey().Length);
            Assert.Equal(16, Cryptography.GenerateIV().Length);
            Assert.Throws<ArgumentException>(() => new Cryptography("", "vector"));
        }

        [Fact]
        public void CryptographyGivesAnEncryptedFileBack()
        {
            // The cast wraps inside a byte, so i = 37 gives 259, stored as 3. The content is
            // 1,200,000 bytes long.
            var content = Enumerable.Range(0, 1200000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(PathOf("data.bin"), content);
            var crypto = new Cryptography("password", "vector");
            crypto.EncryptFile(PathOf("data.bin"));
            Assert.NotEqual(content, File.ReadAllBytes(PathOf("data.bin")));
            // Decrypting with the wrong password must throw and must leave data.bin as the only
            // file. The file is encrypted and decrypted in place.
            Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => new Cryptography("wrong", "vector").DecryptFile(PathOf("data.bin")));
            Assert.Single(Directory.GetFiles(dir));
            crypto.DecryptFile(PathOf("data.bin"));
            Assert.Equal(content, File.ReadAllBytes(PathOf("data.bin")));
            Assert.Single(Directory.GetFiles(dir));
        }

        [Fact]
        public void EvaluatorCompilesAndRunsCode()
        {
            using (var evaluator = new Evaluator())
            {
                Assert.Equal("6", evaluator.EvaluateNumber("2*3"));
                // An empty expression evaluates to "0".
                Assert.Equal("0", evaluator.EvaluateNumber(""));
                Assert.Equal("ab", evaluator.Evaluate("return \"a\" + \"b\";"));
                Assert.Equal(5, evaluator.Evaluate<int>("int", "return 2 + 3;"));

                // EvalPrepared throws before Prepare has been called. The prepared code then reads
                // its arguments from the object array x and is reused: 3*4 gives 12, then 4*5
                // gives 20.
                Assert.Throws<NullReferenceException>(() => evaluator.EvalPrepared<int>(new object[0]));
                evaluator.Prepare("int", "return (int)x[0] * (int)x[1];");
                Assert.Equal(12, evaluator.EvalPrepared<int>(new object[] { 3, 4 }));
                Assert.Equal(20, evaluator.EvalPrepared<int>(new object[] { 4, 5 }));
                // The exception raised for this code must quote the source in its message.
                var error = Assert.Throws<Exception>(() => evaluator.Evaluate("return 1;"));
                Assert.Contains("return 1;", error.Message);
            }
        }

        [Fact]
        public void ExtensionMethodsCapitalizeAndRemoveDiacritics()
        {
            // Capitalize raises the first letter and lowers the rest, so "hELLO" becomes "Hello";
            // an empty string stays empty.
            Assert.Equal("Hello", "hELLO".Capitalize());
            Assert.Equal("A", "a".Capitalize());
            Assert.Equal("", "".Capitalize());
            // Accents are stripped: è, û, à and ã become e, u, a and a.
            Assert.Equal("Creme brulee a Sao Paulo", "Crème brûlée à São Paulo".RemoveDiacritics());
        }

        /// <summary>
        /// One string setting and one int setting, each with a default, to check that a backup
        /// keeps both types.
        /// </summary>
        private class TestSettings : ApplicationSettingsBase
        {
            [UserScopedSetting, DefaultSettingValue("start")]
            public string Text { get { return (string)this["Text"]; } set { this["Text"] = value; } }

            [UserScopedSetting, DefaultSettingValue("1")]
            public int Number { get { return (int)this["Number"]; } set { this["Number"] = value; } }
        }

        [Fact]
        public void RestoreSettingsReadsWhatBackupSettingsWrote()
        {
            // The CR LF in Text checks that line breaks survive the backup.
            var settings = new TestSettings { Text = "backed\r\nup", Number = 5 };
            Assert.True(settings.BackupSettings(PathOf("settings.bak")));
            // A second backup to an existing file, with false passed, returns false.
            Assert.False(settings.BackupSettings(PathOf("settings.bak"), false));
            settings.Text = "changed";
            settings.Number = 9;
            // Restoring brings back "backed\r\nup" and 5 after they were changed. A missing backup
            // file gives false.
            Assert.True(settings.RestoreSettings(PathOf("settings.bak"), false));
            Assert.Equal("backed\r\nup", settings.Text);
            Assert.Equal(5, settings.Number);
            Assert.False(settings.RestoreSettings(PathOf("missing.bak"), false));
        }
    }
}
