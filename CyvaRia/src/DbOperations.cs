using System;
using System.Data;

namespace CyvaRia
{
    /// <summary>
    /// Base of the database helpers: a connection and a command to run SQL through
    /// </summary>
    public abstract class DbOperations
    {
        protected string connectionString;
        protected IDbConnection connection;
        protected IDbCommand command;

        protected DbOperations() { }

        protected DbOperations(string connectionString)
        {
            this.connectionString = connectionString;
        }

        protected DbOperations(IConnParam cp) : this(cp.ConnectionString) { }

        protected DbOperations(IDbConnection conn)
        {
            _set_connection(conn);
        }

        protected abstract void _connect();
        protected abstract void _set_connection(IDbConnection conn);
        protected abstract void _disconnect();

        public void Connect()
        {
            _connect();
        }

        public void Disconnect()
        {
            connection?.Close();
            _disconnect();
        }

        /// <summary>
        /// Runs a statement whose values are named @p0, @p1... in the order given
        /// </summary>
        /// <returns>The number of rows changed</returns>
        public int Execute(string sql, params object[] values)
        {
            return Prepare(sql, values).ExecuteNonQuery();
        }

        /// <summary>
        /// Runs a query whose values are named @p0, @p1... in the order given
        /// </summary>
        /// <returns>The first column of the first row</returns>
        public object ExecuteScalar(string sql, params object[] values)
        {
            return Prepare(sql, values).ExecuteScalar();
        }

        private IDbCommand Prepare(string sql, object[] values)
        {
            command.CommandText = sql;
            command.Parameters.Clear();
            for (int i = 0; i < values.Length; i++)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
