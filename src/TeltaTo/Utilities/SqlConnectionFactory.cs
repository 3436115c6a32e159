using System.Data;
using MySqlConnector;

namespace TeltaTo.Utilities
{
    /// <summary>
    /// Makes connections for one connection string; MariaDB, reached through MySqlConnector,
    /// stands in for SQL Server.
    /// </summary>
    public class SqlConnectionFactory : IConnectionFactory
    {
        private string connectionString;

        public SqlConnectionFactory(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public IDbConnection GetConnection()
        {
            return new MySqlConnection(connectionString);
        }
    }
}
