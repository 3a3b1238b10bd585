using System.Data.Common;

namespace CyvaRia
{
    /// <summary>
    /// Connection parameters of a SQL Server Compact database file
    /// </summary>
    public class SqlSCeConnParam : IConnParam
    {
        private const string DataSource = "Data Source";
        public string database;
        public string password;

        /// <summary>
        /// The data source, and the password when one is given
        /// </summary>
        public string ConnectionString
        {
            get
            {
                var builder = new DbConnectionStringBuilder { [DataSource] = database };
                if (!string.IsNullOrEmpty(password))
                    builder["Password"] = password;
                return builder.ConnectionString;
            }
        }

        /// <summary>
        /// The database file that a connection string names
        /// </summary>
        public static string SdfPath(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return builder.TryGetValue(DataSource, out object path) ? (string)path : null;
        }
    }
}
