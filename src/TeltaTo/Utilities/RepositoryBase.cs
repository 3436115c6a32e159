using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MySqlConnector;

namespace TeltaTo.Utilities
{
    /// <summary>
    /// Base of every repository: runs a stored procedure with the given parameters, matched by
    /// name. A parameter of the procedure that the call leaves out is sent as NULL.
    /// </summary>
    public class RepositoryBase
    {
        /// <summary>
        /// Returns one table per result set of the procedure, in order.
        /// </summary>
        protected DataSet ReturnDataSet(IConnectionFactory factory, string procedure, List<SqlParameter> parameters)
        {
            DataSet ds = new DataSet();
            using (MySqlConnection conn = (MySqlConnection)factory.GetConnection())
            using (MySqlCommand cmd = PrepareCommand(conn, procedure, parameters))
            using (MySqlDataAdapter da = new MySqlDataAdapter(cmd))
            {
                da.Fill(ds);
            }
            return ds;
        }

        protected void ExecuteStoredProcedure(IConnectionFactory factory, string procedure, List<SqlParameter> parameters)
        {
            using (MySqlConnection conn = (MySqlConnection)factory.GetConnection())
            using (MySqlCommand cmd = PrepareCommand(conn, procedure, parameters))
            {
                cmd.ExecuteNonQuery();
            }
        }

        private static MySqlCommand PrepareCommand(MySqlConnection conn, string procedure, List<SqlParameter> parameters)
        {
            conn.Open();
            MySqlCommand cmd = new MySqlCommand(procedure, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            MySqlCommandBuilder.DeriveParameters(cmd);
            foreach (MySqlParameter p in cmd.Parameters)
            {
                p.Value = DBNull.Value;
            }
            foreach (SqlParameter given in parameters)
            {
                cmd.Parameters[given.ParameterName].Value = given.Value ?? DBNull.Value;
            }
            return cmd;
        }
    }
}
