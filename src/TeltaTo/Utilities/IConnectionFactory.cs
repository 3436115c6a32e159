/*
 * Hands out database connections through one provider-neutral method.
 */
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace TeltaTo.Utilities
{
    public interface IConnectionFactory
    {
        IDbConnection GetConnection();
    }
}
