/*
 * Runs SQL Server Compact databases without a compile-time reference to the engine.
 * System.Data.SqlServerCe.dll is found on disk and loaded by path, and its SqlCeConnection,
 * SqlCeEngine and RepairOption types are reached through reflection and dynamic calls. GetVersion
 * reads the database version from the .sdf header, and that string both picks the versioned dll
 * folder and is checked against the loaded assembly's major.minor version. _connect opens a
 * connection this way and fills the base class's connection and command fields, while the static
 * helpers create, verify, compact, upgrade or repair a file.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;

namespace CyvaRia
{
    public class DbOperationsSqlSCe : DbOperations
    {
        /// <summary>
        /// File name looked for in each candidate folder by BuildDllPath.
        /// </summary>
        private const string DllName = "System.Data.SqlServerCe.dll";

        /// <summary>
        /// Set in _connect from the .sdf header; _set_connection leaves it unchanged.
        /// </summary>
        public string Version { get; private set; }

        #region Using DLL

        /// <summary>
        /// Loads the dll chosen by BuildDllPath, gets the named type from the
        /// System.Data.SqlServerCe namespace and creates it with args as the constructor argument.
        /// When version is null or empty the check is skipped, so a file whose header GetVersion
        /// did not recognise is opened with whichever dll is found first.
        /// </summary>
        private static dynamic BuildObjectFromDll(string className, string version, string args = null)
        {
            var assembly = Assembly.LoadFile(BuildDllPath(version));
            var type = assembly.GetType(string.Format("System.Data.SqlServerCe.{0}", className));
            // ToString(2) yields major.minor, e.g. 3.5, in the same form as GetVersion's strings;
            // asking for 3.5 when a 4.0 dll was loaded throws before any instance is made.
            if (!string.IsNullOrEmpty(version) && version != assembly.GetName().Version.ToString(2))
                throw new InvalidOperationException(string.Format("The requested version {0} is different from the dll version {1}", version, assembly.GetName().Version.ToString(2)));
            return Activator.CreateInstance(type, args);
        }

        /// <summary>
        /// Tries, in order, the running assembly's directory, Misc.ExeDirectory, and then, only
        /// with a version, ExeDirectory\v&lt;version&gt;\&lt;platform&gt;. For example, version 3.5
        /// in a 64-bit process tries ExeDirectory\v3.5\amd64\System.Data.SqlServerCe.dll last. A
        /// dll in either of the first two folders is used for every version, and BuildObjectFromDll
        /// then throws if its version differs.
        /// </summary>
        private static string BuildDllPath(string version = null)
        {
            var path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), DllName);
            if (File.Exists(path))
                return path;
            // Search for the dll in the executable directory
            path = Path.Combine(Misc.ExeDirectory, DllName);
            if (File.Exists(path))
                return path;
            // Search for it in the versioned CE directories folder
            if (!string.IsNullOrEmpty(version))
            {
                // The platform folder follows the process's bitness, so a 32-bit process on a
                // 64-bit OS is sent to x86.
                path = Path.Combine(Misc.ExeDirectory, "v" + version, Environment.Is64BitProcess ? "amd64" : "x86", DllName);
                if (File.Exists(path))
                    return path;
            }
            // The message names only the last path that was tried.
            throw new FileNotFoundException("Can not find dll, last tried path: " + path);
        }

        /// <summary>
        /// Returns the RepairOption member at position index in the array from GetEnumValues, which
        /// is ordered by the members' values; RepairDB asks for position 2.
        /// </summary>
        private static object LoadRepairOptionsFromDll(string version, int index = 2)
        {
            var assembly = Assembly.LoadFile(BuildDllPath(version));
            var type = assembly.GetType("System.Data.SqlServerCe.RepairOption");
            var array = type.GetEnumValues();
            return array.GetValue(index);
        }
        #endregion

        public DbOperationsSqlSCe() : base() { }
        public DbOperationsSqlSCe(string connectionString) : base(connectionString) { }
        public DbOperationsSqlSCe(IConnParam cp) : base(cp) { }
        public DbOperationsSqlSCe(IDbConnection conn) : base(conn) { }

        /// <summary>
        /// The version must be read from the file before the dll is loaded, because it picks the
        /// folder and must match the dll. ConnectionString is set before Open, and the command is
        /// created from the opened connection.
        /// </summary>
        protected override void _connect()
        {
            Version = GetVersion(SqlSCeConnParam.SdfPath(connectionString));
            connection = BuildObjectFromDll("SqlCeConnection", Version);
            connection.ConnectionString = connectionString;
            connection.Open();
            command = connection.CreateCommand();
        }

        /// <summary>
        /// Uses a connection opened elsewhere as it is; the file's version is not read here.
        /// </summary>
        protected override void _set_connection(IDbConnection conn)
        {
            connection = conn;
            command = connection.CreateCommand();
        }

        protected override void _disconnect() { }

        #region Static

        public static string BuildConnectionString(string database, string password = "")
        {
            var scsb = new SqlSCeConnParam
            {
                database = database,
                password = password
            };
            return scsb.ConnectionString;
        }

        /// <summary>
        /// Without a version, only the first two search folders are tried. The database is created
        /// in the format of the dll found there, and that dll's own major.minor is passed on so the
        /// version check passes.
        /// </summary>
        public static bool CreateDB(string connStr)
        {
            var assembly = Assembly.LoadFile(BuildDllPath());
            return CreateDB(connStr, assembly.GetName().Version.ToString(2));
        }

        public static bool CreateDB(string connStr, string ver)
        {
            try
            {
                // Dynamically creates a SqlCeEngine class of the specified version with connStr as constructor param
                using (dynamic eng = BuildObjectFromDll("SqlCeEngine", ver, connStr))
                {
                    // Create the database
                    eng.CreateDatabase();
                }
            }
            catch (Exception ex)
            {
                // Every static helper handles failure the same way: the exception goes to
                // Alerts.Error and false is returned, so callers see only success or failure.
                Alerts.Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the engine's Verify result, or false when the file cannot be read, the dll is
        /// missing or mismatched, or the call throws.
        /// </summary>
        public static bool VerifyDB(string connStr)
        {
            try
            {
                // Dynamically creates a SqlCeEngine class of the specified version with connStr as constructor param
                using (dynamic eng = BuildObjectFromDll("SqlCeEngine", GetVersion(SqlSCeConnParam.SdfPath(connStr)), connStr))
                {
                    // Verify
                    return eng.Verify();
                }
            }
            catch (Exception ex)
            {
                Alerts.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// The engine version comes from the source file; resultConnStr is handed to Compact as it
        /// is, null included.
        /// </summary>
        public static bool CompactDB(string connStr, string resultConnStr = null)
        {
            try
            {
                // Dynamically creates a SqlCeEngine class of the specified version with connStr as constructor param
                using (dynamic eng = BuildObjectFromDll("SqlCeEngine", GetVersion(SqlSCeConnParam.SdfPath(connStr)), connStr))
                {
                    // Compact
                    eng.Compact(resultConnStr);
                }
            }
            catch (Exception ex)
            {
                Alerts.Error(ex);
                return false;
            }
            return true;
        }

        public static bool UpgradeDB(string connStr, string ver, string resultConnStr = null)
        {
            try
            {
                // Unlike the other helpers, the engine is loaded at the caller's ver instead of
                // the version read from the file.
                using (dynamic eng = BuildObjectFromDll("SqlCeEngine", ver, connStr))
                {
                    // A null resultConnStr selects the Upgrade overload without arguments rather
                    // than passing null.
                    if (resultConnStr != null)
                        eng.Upgrade(resultConnStr);
                    else
                        eng.Upgrade();
                }
            }
            catch (Exception ex)
            {
                Alerts.Error(ex);
                return false;
            }
            return true;
        }
        
        public static bool RepairDB(string connStr, string resultConnStr = null)
        {
            try
            {
                string ver = GetVersion(SqlSCeConnParam.SdfPath(connStr));
                using (dynamic eng = BuildObjectFromDll("SqlCeEngine", ver, connStr))
                {
                    // The enum value is taken from the same dll as the engine, since the dynamic
                    // Repair call is bound at run time against that assembly's RepairOption type.
                    dynamic enumValue = LoadRepairOptionsFromDll(ver, 2);
                    eng.Repair(resultConnStr, enumValue);
                }
            }
            catch (Exception ex)
            {
                Alerts.Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>Returns the 2.0, 3.0, 3.5 or 4.0 version depending on the sdf</summary>
        public static string GetVersion(string path)
        {
            // Stays "" when the signature matches none of the four cases; null is returned instead
            // when the file cannot be opened or has fewer than 20 bytes, because ReadInt32 throws
            // past the end.
            string version = "";
            // Read Data in Binary
            try
            {
                // FileShare.ReadWrite lets the header be read while another handle has the file
                // open for writing.
                using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var binaryReader = new BinaryReader(fs))
                {
                    // The signature is the 4-byte little-endian integer at offset 16 (0x10).
                    fs.Seek(0x10, SeekOrigin.Begin);
                    var signature = binaryReader.ReadInt32();
                    switch (signature)
                    {
                        case 0x73616261:
                            version = "2.0";
                            break;
                        case 0x2DD714:
                            version = "3.0";
                            break;
                        case 0x357B9D:
                            version = "3.5";
                            break;
                        case 0x3D0900:
                            version = "4.0";
                            break;
                    }
                    binaryReader.Close();
                }
            }
            catch
            {
                return null;
            }
            return version;
        }
        #endregion
    }
}
