/*
 * Fetches mapping dashboard rows for one period, narrowed by optional filters. It calls
 * PLET_MAPPING_DASHBOARD through RepositoryBase.ReturnDataSet and turns each row of the first
 * result table into a MappingDashboard, in row order.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using TeltaTo.Models;
using TeltaTo.Utilities;

namespace TeltaTo.Repositories
{
    public class RMappingDashboard : RepositoryBase
    {
        IConnectionFactory dbFactory;

        public RMappingDashboard(IConnectionFactory factory)
        {
            dbFactory = factory;
        }

        public List<MappingDashboard> GetMappingDashboard(string jurisdiction, string status, string segment, string branch, int? hfmUnit, int? workbook, string periodId)
        {
            List<MappingDashboard> dashboard = new List<MappingDashboard>();
            string connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory dbUse = new SqlConnectionFactory(connectionString);

            List<SqlParameter> Parameters = new List<SqlParameter>();
            Parameters.Add(new SqlParameter("@PERIOD_ID", periodId));

            if (!string.IsNullOrEmpty(jurisdiction))
            {
                Parameters.Add(new SqlParameter("@LE_JURISDICTION", jurisdiction));
            }
            if (!string.IsNullOrEmpty(status))
            {
                Parameters.Add(new SqlParameter("@LE_STATUS", status));
            }
            if (!string.IsNullOrEmpty(segment))
            {
                Parameters.Add(new SqlParameter("@HFM_SEGMENT" , segment));
            }
            if (!string.IsNullOrEmpty(branch))
            {
                // The branch filter is passed through to @IS_BRANCH as the caller's string, with
                // no conversion here.
                Parameters.Add(new SqlParameter("@IS_BRANCH", branch));
            }
            if (hfmUnit.HasValue)
            {
                Parameters.Add(new SqlParameter("@HFM_UNIT", hfmUnit));
            }
            if (workbook.HasValue)
            {
                Parameters.Add(new SqlParameter("@WORKBOOK", workbook));
            }

            DataSet ds = null;
            ds = ReturnDataSet(dbUse, "PLET_MAPPING_DASHBOARD", Parameters);

            foreach (DataRow item in ds.Tables[0].Rows)
            {
                dashboard.Add(new MappingDashboard(item));
            }

            return dashboard;
        }
    }
}
