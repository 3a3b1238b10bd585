using System;
using System.IO;

namespace CyvaRia
{
    /// <summary>
    /// Class for logging and displaying messages
    /// </summary>
    public static class Alerts
    {
        /// <summary>
        /// Delegate where message box code should go
        /// </summary>
        public static MsgBoxDelegate MsgBox = null;
        /// <summary>
        /// Should the debug be printed to STDOUT (true) or not
        /// </summary>
        public static bool DebugMode { get; set; } = false;
        /// <summary>
        /// Logging file path. Setting it switches LogDir to CUSTOM.
        /// </summary>
        public static string LogFile
        {
            // Holds null until the static constructor sets LogDir, since the field has no
            // initializer.
            get { return logFile; }
            set
            {
                // A bare file name such as "app.log" has no directory part and is rejected; only a
                // path with a directory is accepted.
                string directory = Path.GetDirectoryName(value);
                if (string.IsNullOrEmpty(directory))
                {
                    throw new Exception("Full path must be given: " + value);
                }
                // The path is stored before the directory is created, so if creating it throws,
                // LogFile already holds the new path while LogDir keeps its old value.
                logFile = value;
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                // Set through the field, because the LogDir setter throws on CUSTOM.
                logDir = LogDirectory.CUSTOM;
            }
        }
        /// <summary>
        /// The log will be rotated when the file exceeds this limit.
        /// </summary>
        public static int MaxFileSize { get; set; } = 10485760;
        /// <summary>
        /// The log level the app should use.
        /// </summary>
        public static LogLevels LogLevel { get; set; } = LogLevels.ERROR;
        /// <summary>
        /// Directory where the log file name is constructed, copying app executable name.
        /// If the directory is not the one where the executable is placed, it creates the
        /// complete directory. Only valid when LogDir is USER, APPLICATION or TMP
        /// </summary>
        public static LogDirectory LogDir
        {
            get { return logDir; }
            set
            {
                // Stored before the switch, so assigning CUSTOM leaves logDir as CUSTOM with the
                // previous logFile when the exception below is thrown.
                logDir = value;
                switch (LogDir)
                {
                    case LogDirectory.USER:
                        logFile = Misc.GetUserPath("log");
                        break;
                    case LogDirectory.APPLICATION:
                        // Example: an executable at "C:\App\tool.exe" logs to "C:\App\tool.log".
                        logFile = Path.ChangeExtension(Misc.ExePath, ".log");
                        break;
                    case LogDirectory.TMP:
                        logFile = $"{Path.GetTempPath()}{Path.DirectorySeparatorChar}{Misc.ExeName}.log";
                        break;
                    case LogDirectory.CUSTOM:
                        throw new InvalidOperationException("Custom directory can be set only seting LogFile");
                }
                // Runs for every destination but CUSTOM, which has already thrown above.
                string directory = Path.GetDirectoryName(logFile);
                if (string.IsNullOrEmpty(directory))
                {
                    throw new Exception("Full path must be given: " + logFile);
                }
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
            }
        }
        private static LogDirectory logDir = LogDirectory.USER;
        private static string logFile;
        private static readonly object lockObj = new object();
        /// <summary>
        /// Application name shown in message boxes
        /// </summary>
        public static string AppName { get; set; } = Misc.ProductName;
        /// <summary>
        /// Returns the las message issued by CyvaRia
        /// </summary>
        public static string LastMessage { get; private set; }
        /// <summary>
        /// Log file destination
        /// </summary>
        public enum LogDirectory
        {
            ///<summary>Application executable directory</summary>
            ///<remarks>
            /// <para>File is created next to the executable with ".log" extension</para>
            ///</remarks>
            APPLICATION,
            ///<summary>Application user data as defined on remarks</summary>
            ///<remarks>
            ///<para>Linux: File is created in $HOME/.config/AppName</para>
            ///<para>Windos7: File is created in %UserProfile%\AppData\Roaming\AppName</para>
            ///</remarks>
            USER,
            ///<summary>Application temporary path as defined on remarks</summary>
            ///<remarks>
            /// <para>Linux: File is created in /tmp</para>
            /// <para>Windos7: File is created in %Temp%</para>
            ///</remarks>
            TMP,
            /// <summary>Custom log file</summary>
            /// <remarks>Log file must be defined by using LogFile property</remarks>
            CUSTOM
        }

        /// <summary>
        /// The log level supported.
        /// </summary>
        public enum LogLevels
        {
            /// <summary>
            /// NO log
            /// </summary>
            NONE,
            /// <summary>
            /// Log only error messages
            /// </summary>
            ERROR,
            /// <summary>
            /// Log only warnings and errors
            /// </summary>
            WARNING,
            /// <summary>
            /// Log all messages
            /// </summary>
            ALL
        }

        /// <summary>
        /// Going through the LogDir setter computes logFile and creates its directory on first use
        /// of Alerts; if that throws, type initialization fails and every later use of Alerts fails
        /// with it.
        /// </summary>
        static Alerts()
        {
            LogDir = LogDirectory.USER;
        }

        private static void Log(string msgType, string msg, params object[] msgPrms)
        {
            // NONE turns off all file output, whichever public method called. The public callers
            // apply their own level checks before they get here.
            if (LogLevel == LogLevels.NONE || LogFile == "") return;
            try
            {
                lock (lockObj)
                {
                    FileInfo fi = new FileInfo(LogFile);
                    // Rotation renames the file by appending a 14-digit "yyyyMMddHHmmss" stamp
                    // after ".log". With the default MaxFileSize of 10485760 bytes (10 MiB),
                    // rotation happens on the first write after the file passes that size.
                    if (fi.Exists && fi.Length > MaxFileSize)
                    {
                        string ext = DateTime.Now.ToString("yyyyMMddHHmmss");
                        // File.Move throws if the target exists, and two rotations within the same
                        // second produce the same name, so the older copy is deleted.
                        if (File.Exists(LogFile + ext))
                        {
                            File.Delete(LogFile + ext);
                        }
                        File.Move(LogFile, LogFile + ext);
                    }
                    // Append mode creates a new file after a rotation.
                    using (StreamWriter sw = new StreamWriter(LogFile, true))
                    {
                        // Each entry is a blank line, then the date, time and type, then the
                        // formatted message indented by a tab. An empty msgType leaves only the
                        // date and time on the header line.
                        sw.WriteLine($"{Environment.NewLine}{DateTime.Now.ToLongDateString()} {DateTime.Now.ToLongTimeString()} {msgType}{Environment.NewLine}\t{Format(msg, msgPrms)}");
                    }
                }
            }
            catch (Exception xcp)
            {
                // Logging failures never reach the caller; they are shown only in DebugMode with a
                // message box available.
                if (DebugMode && Environment.UserInteractive && MsgBox != null)
                {
                    MsgBox(xcp.ToString(), AppName, AlertTypes.DEBUG);
                }
            }
        }

        #region MESSAGES

        /// <summary>
        /// Info. Shows and info message and log it if LogLevel is ALL
        /// Use this function for functions that alters app execution
        /// </summary>
        /// <param name="text">Message text</param>
        /// <param name="msgPrms">Message parameters</param>
        public static void Info(string text, params object[] msgPrms)
        {
            // LastMessage keeps the raw text, without the parameters filled in.
            LastMessage = text;
            // Show message
            if (Environment.UserInteractive && MsgBox != null)
                MsgBox(Format(text, msgPrms), AppName, AlertTypes.INFO);
            // Log
            if (LogLevel == LogLevels.ALL)
                Log("", text, msgPrms);
        }

        /// <summary>
        /// Warning. Shows and warning message and process app flow
        /// </summary>
        /// <param name="xcp">CSharp Exception</param>
        public static void Warning(Exception xcp)
        {
            // Outside DebugMode only the chain of messages is shown; in DebugMode the full
            // ToString.
            Warning(Exc2Str(xcp));
        }

        /// <summary>
        /// Warning. Shows and warning message and process app flow
        /// </summary>
        /// <param name="text">Message text</param>
        /// <param name="msgPrms">Message parameters</param>
        public static void Warning(string text, params object[] msgPrms)
        {
            LastMessage = text;
            // Show warning
            if (Environment.UserInteractive && MsgBox != null)
                MsgBox(Format(text, msgPrms), AppName, AlertTypes.WARNING);
            // Log
            if (LogLevel >= LogLevels.WARNING)
                Log("Warning", text, msgPrms);
        }

        /// <summary>
        /// Error. Shows and exception
        /// </summary>
        /// <param name="xcp">CSharp Exception</param>
        public static void Error(Exception xcp)
        {
            // This binds to the private Log, so it writes at every level but NONE. In DebugMode it
            // is skipped because Exc2Str already returns the full ToString, which Error(string)
            // logs.
            if (!DebugMode) Log("Exception", xcp.ToString());
            Error(Exc2Str(xcp));
        }

        /// <summary>
        /// Error. Shows and error message
        /// </summary>
        /// <param name="text">Message text</param>
        /// <param name="msgPrms">Message parameters</param>
        public static void Error(string text, params object[] msgPrms)
        {
            // The level checks rely on the enum order NONE < ERROR < WARNING < ALL.
            LastMessage = text;
            // Show error
            if (Environment.UserInteractive && MsgBox != null)
                MsgBox(Format(text, msgPrms), AppName, AlertTypes.ERROR);
            // Log
            if (LogLevel >= LogLevels.ERROR)
                Log("ERROR", text, msgPrms);
        }

        /// <summary>
        /// Debug. Shows and exception. Shows a message only if DebugMode property is true
        /// </summary>
        /// <param name="xcp">CSharp Exception</param>
        public static void Debug(Exception xcp)
        {
            Debug(xcp.ToString());
        }

        /// <summary>
        /// Debug. Shows and exception. Shows a message only if DebugMode property is true
        /// </summary>
        /// <param name="text">Message text</param>
        /// <param name="msgPrms">Message parameters</param>
        public static void Debug(string text, params object[] msgPrms)
        {
            LastMessage = text;
            // Show message
            if (DebugMode && Environment.UserInteractive && MsgBox != null)
                MsgBox(Format(text, msgPrms), AppName, AlertTypes.DEBUG);
            // Log
            if (LogLevel != LogLevels.NONE)
                Log("DEBUG MESSAGE", text, msgPrms);
        }

        /// <summary>
        /// Log a text. Depending on the log level the message will be saved or not
        /// </summary>
        /// <param name="text">Message text</param>
        /// <param name="msgPrms">Message parameters</param>
        public static void Log(string text, params object[] msgPrms)
        {
            // Writes at every level except NONE; there is no other threshold.
            Log("", text, msgPrms);
        }

        /// <summary>
        /// Logs an exception. Depending on the log level the message will be saved or not
        /// </summary>
        /// <param name="xcp">CSharp Exception</param>
        public static void Log(Exception xcp)
        {
            // Binds to the private Log with an empty type, so the full stack trace is written at
            // every level but NONE.
            Log("", xcp.ToString());
        }

        /// <summary>
        /// Ask the user any thing
        /// </summary>
        /// <param name="text">Message text</param>
        /// <param name="msgPrms">Message parameters</param>
        /// <returns>true if the user answer any kind of yes, false otherwise</returns>
        public static bool Ask(string text, params object[] msgPrms)
        {
            // There is no answer to fall back on, so both conditions throw instead of returning
            // false.
            if (!Environment.UserInteractive)
                throw new InvalidOperationException("MessageBox question in not user interactive mode");
            if (MsgBox == null)
                throw new InvalidOperationException("MessageBox not defined");
            return MsgBox(Format(text, msgPrms), AppName, AlertTypes.QUESTION);
        }

        /// <summary>
        /// Deletes the current log file.
        /// </summary>
        /// <returns>true if the file no longer exist (including if it never exist),
        /// false if can not be deleted due to an excepetion</returns>
        public static bool DeleteLogFile()
        {
            // An empty path counts as nothing to delete.
            if (LogFile == "") return true;
            try
            {
                if (File.Exists(LogFile))
                    File.Delete(LogFile);
            }
            catch (Exception xcp)
            {
                if (DebugMode && Environment.UserInteractive && MsgBox != null)
                {
                    MsgBox(xcp.ToString(), AppName, AlertTypes.DEBUG);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the parameters into the text; a text given without parameters, such as an
        /// exception's message, is taken as it is, braces included
        /// </summary>
        private static string Format(string text, object[] msgPrms)
        {
            // Example: ("Port {0}", [80]) gives "Port 80", and ("{x}", []) stays "{x}". With
            // parameters given, a brace that is not a placeholder makes string.Format throw
            // FormatException.
            return msgPrms.Length == 0 ? text : string.Format(text, msgPrms);
        }

        /// <summary>
        /// Formats an exceptio to text
        /// </summary>
        /// <param name="xcp">Exception to format</param>
        /// <returns></returns>
        private static string Exc2Str(Exception xcp)
        {
            if (DebugMode)
            {
                return xcp.ToString();
            }
            // Example: "Load failed" wrapping "File missing" gives "Load failed" and "File
            // missing" on separate lines.
            string text = xcp.Message;
            while (xcp.InnerException != null)
            {
                xcp = xcp.InnerException;
                text += System.Environment.NewLine + xcp.Message;
            }
            return text;
        }
        #endregion
    }
}
