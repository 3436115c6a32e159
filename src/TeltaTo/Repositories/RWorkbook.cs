/*
 * Reads the workbook list for a period and saves single workbooks through stored procedures. Each
 * call builds a fresh SqlConnectionFactory from the "conn" connection string and passes a list of
 * SqlParameter values to RepositoryBase's ReturnDataSet. Results are read only from the first
 * table of the returned dataset.
 */
using System;
using System.Collections.Generic;

using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using TeltaTo.Utilities;
using TeltaTo.Models;

namespace TeltaTo.Repositories
{
    public class RWorkbook : RepositoryBase
    {
        private IConnectionFactory dbFactory;

        public RWorkbook(IConnectionFactory factory)
        {
            dbFactory = factory;
        }

        /// <summary>
        /// Maps each row of the first result table to a Workbook. Unlike the legal entity
        /// dashboard, which returns an empty list, this throws ArgumentException when no dataset or
        /// no rows come back, so callers must handle that case for an empty period.
        /// </summary>
        public List<Workbook> GetWorkbookDashboard(string period_id)
        {
            #region Local Variables
            string connString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory sqlFactory = new SqlConnectionFactory(connString);
            List<SqlParameter> InputParams = new List<SqlParameter>();
            DataSet ds = null;
            List<Workbook> WorkbookList = new List<Workbook>();
            #endregion

            // Loading params
            InputParams.Add(new SqlParameter("@PERIOD_ID", period_id));
            //Load the DS
            ds = ReturnDataSet(sqlFactory, "PLET_GET_WORKBOOK_DASHBOARD", InputParams);
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                throw new ArgumentException("NO WORKBOOK INFORMATION");
            }
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                WorkbookList.Add(new Workbook(dr));
            }
            return WorkbookList;
        }

        public string UpdateWorkbook(Workbook workbook)
        {
            #region Local Variables
            string connString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory sqlFactory = new SqlConnectionFactory(connString);
            List<SqlParameter> InputParams = new List<SqlParameter>();
            string workbookId = string.Empty;

            #endregion
            // Loading params
            if (workbook.workbook_id != 0)
                InputParams.Add(new SqlParameter("@WORKBOOK_ID", workbook.workbook_id));
            InputParams.Add(new SqlParameter("@WORKBOOK_NUM", workbook.workbook_num));
            InputParams.Add(new SqlParameter("@IS_BRANCH", workbook.is_branch));
            InputParams.Add(new SqlParameter("@PERIOD_ID", workbook.period_id));
            // The procedure's @JURISDICTION parameter takes the branch_jur_iso value.
            InputParams.Add(new SqlParameter("@JURISDICTION", workbook.branch_jur_iso));
            InputParams.Add(new SqlParameter("@COMMENTS", workbook.comments));
            InputParams.Add(new SqlParameter("@UPDATED_BY", workbook.updated_by));
            DataSet ds = null;
            //Load the DS
            ds = ReturnDataSet(sqlFactory, "PLET_UPDATE_WORKBOOK", InputParams);
            if (ds == null || ds.Tables.Count == 0)
            {
                //Not updating anything in database
            }
            else
            {
                if (ds.Tables[0].Rows.Count > 0)
                    workbookId = ds.Tables[0].Rows[0]["WORKBOOK_ID"].ToString();
            }
            return workbookId;
        }

        private static log4net.ILog logger = log4net.LogManager.GetLogger(typeof(RWorkbook).Name);
    }
}
