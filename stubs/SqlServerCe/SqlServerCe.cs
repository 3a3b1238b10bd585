// STAND-IN: not SQL Server Compact. A small replacement for the parts of
// System.Data.SqlServerCe 4.0 that CyvaRia's DbOperationsSqlSCe reaches through reflection,
// handing the work on to Mono's SQLite (Mono.Data.Sqlite) on the file that the connection
// string names. The password is not passed on.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum RepairOption
    {
        DeleteCorruptedRows,
        RecoverCorruptedRows,
        RecoverAllPossibleRows
    }

    public class SqlCeConnection : IDbConnection
    {
        private readonly SqliteConnection sqlite = new SqliteConnection();
        private string connectionString;

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Opens the file that the connection string's Data Source names
        /// </summary>
        public string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
                if (!string.IsNullOrEmpty(value))
                    sqlite.ConnectionString = "Data Source=" + SqlCeEngine.FilePath(value);
            }
        }

        public int ConnectionTimeout => sqlite.ConnectionTimeout;
        public string Database => sqlite.Database;
        public ConnectionState State => sqlite.State;
        public IDbTransaction BeginTransaction() => sqlite.BeginTransaction();
        public IDbTransaction BeginTransaction(IsolationLevel il) => sqlite.BeginTransaction(il);
        public void ChangeDatabase(string databaseName) => sqlite.ChangeDatabase(databaseName);
        public void Close() => sqlite.Close();
        public IDbCommand CreateCommand() => sqlite.CreateCommand();
        public void Open() => sqlite.Open();
        public void Dispose() => sqlite.Dispose();
    }

    public class SqlCeEngine : IDisposable
    {
        private readonly string path;

        public SqlCeEngine(string connectionString)
        {
            path = FilePath(connectionString);
        }

        internal static string FilePath(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return (string)builder["Data Source"];
        }

        /// <summary>
        /// Runs one statement on the database file
        /// </summary>
        private object Run(string sql, params string[] values)
        {
            using (var connection = new SqliteConnection("Data Source=" + path))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Copies the database into the file that destination names, or rebuilds it in place
        /// when destination is null
        /// </summary>
        private void CopyTo(string destination)
        {
            if (destination == null)
                Run("VACUUM");
            else
                Run("VACUUM INTO @p0", FilePath(destination));
        }

        public void CreateDatabase()
        {
            if (File.Exists(path))
                throw new IOException("The database file already exists: " + path);
            Run("PRAGMA user_version = 1");
        }

        public bool Verify()
        {
            return File.Exists(path) && (string)Run("PRAGMA integrity_check") == "ok";
        }

        public void Compact(string destination) => CopyTo(destination);
        public void Upgrade() => CopyTo(null);
        public void Upgrade(string destination) => CopyTo(destination);
        public void Repair(string destination, RepairOption option) => CopyTo(destination);
        public void Dispose() { }
    }
}
