/*
 * Reads and writes legal entity data through named stored procedures, turning result sets into
 * LegalEntity, LEOwnership, LEHFM, HFMWorkbook, DynamicField, Timeline and Report objects. Every
 * method builds its own SqlConnectionFactory from the "conn" connection string. It hands that
 * factory and a list of SqlParameter values to ReturnDataSet or ExecuteStoredProcedure from
 * RepositoryBase. Result tables are read by position, so the order of tables each procedure
 * returns is part of the contract. The save methods that return a value read it from the first row
 * of the first result table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using TeltaTo.Utilities;
using TeltaTo.Models;
using QualeVik.Models;

namespace TeltaTo.Repositories
{
    public class RLegalEntity : RepositoryBase
    {
        private IConnectionFactory dbFactory;

        public RLegalEntity(IConnectionFactory factory)
        {
            dbFactory = factory;
        }
        /// <summary>
        /// Returns one LegalEntity per row of the first result table for the given period, or an
        /// empty list when no dataset comes back or that table has no rows.
        /// </summary>
        public List<LegalEntity> GetLEDashboard(string Period_ID)
        {
            #region Local Variables
            string connString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory sqlFactory = new SqlConnectionFactory(connString);
            List<SqlParameter> InputParams = new List<SqlParameter>();
            DataSet ds = null;
            List<LegalEntity> LEList = new List<LegalEntity>();
            #endregion
            // Loading params
            InputParams.Add(new SqlParameter("@PERIOD_ID", Period_ID));
            //Load the DS
            ds = ReturnDataSet(sqlFactory, "PLET_GET_LE_DASHBOARD", InputParams);
            // The null test runs first, so a null dataset never reaches the Tables[0] lookup and
            // simply yields the empty list.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                // Not loading anything into List
            }
            else
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    LEList.Add(new LegalEntity(dr));
                }
            }
            return LEList;
        }

        /// <summary>
        /// Builds one legal entity view from five result tables: table 0 holds the entity, table 1
        /// its ownership rows, table 2 its HFM links, table 3 the workbooks for those links and
        /// table 4 the attribute row. When table 0 is empty, the blank LegalEntity created below is
        /// kept and still receives the child rows.
        /// </summary>
        public LegalEntity GetLegalEntityByID(int LE_ID, string PeriodId)
        {
            #region Local Variables
            LegalEntity LE = new LegalEntity();
            LEHFM le_hfm = new LEHFM();
            string connString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory sqlFactory = new SqlConnectionFactory(connString);
            List<SqlParameter> InputParams = new List<SqlParameter>();
            DataSet ds = null;
            DynamicField dynamicFields;
            #endregion

            // Loading params
            InputParams.Add(new SqlParameter("@LE_ID", LE_ID));
            InputParams.Add(new SqlParameter("@PERIOD_ID", PeriodId));

            //Load the DS
            ds = ReturnDataSet(sqlFactory, "PLET_GET_LE_VIEW", InputParams);
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                // Not loading anything into List
            }
            else LE = new LegalEntity(ds.Tables[0].Rows[0]);

            foreach (DataRow dr in ds.Tables[1].Rows)
            {
                LE.AddOwnership(new LEOwnership(dr));
            }
            foreach (DataRow dr in ds.Tables[2].Rows)
            {
                le_hfm = new LEHFM(dr);
                // Picks this link's workbooks from table 3 by HFM_ID; converting to int first
                // keeps the filter numeric, for example "HFM_ID =7".
                DataRow[] wb_drs = ds.Tables[3].Select("HFM_ID =" + Convert.ToInt32(dr["HFM_ID"]).ToString());
                foreach (DataRow wb_dr in wb_drs)
                {
                    le_hfm.AddWorkbook(new HFMWorkbook(wb_dr));
                }
                LE.AddLeHfm(le_hfm);
            }
            // Each row of table 4 replaces the previous DynamicField, so only the final row's
            // attributes stay on the entity.
            foreach (DataRow dr in ds.Tables[4].Rows)//to set attributes to Legal Entity object
            {
                dynamicFields = new DynamicField(dr);
                LE.dynamicField = dynamicFields;
            }
            return LE;
        }
        /// <summary>
        /// Returns the DynamicField built from the last row of the first table, or null when no
        /// dataset or no rows come back.
        /// </summary>
        public DynamicField GetAttributes()
        {
            #region Local Variables
            DynamicField response = null;
            string connString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory sqlFactory = new SqlConnectionFactory(connString);
            List<SqlParameter> InputParams = new List<SqlParameter>();
            DataSet ds = null;
            #endregion

            //Load the DS
            ds = ReturnDataSet(sqlFactory, "PLET_GET_ATTRIBUTES", InputParams);
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                // Not loading anything into List
            }
            else
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    response = new DynamicField(dr);
                }
            }
            return response;
        }
        public void AddDynamicField(DynamicField dynamicField)
        {
            #region Local Variables
            string connString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory sqlFactory = new SqlConnectionFactory(connString);
            List<SqlParameter> InputParams = new List<SqlParameter>();
            #endregion

            // Loading params
            InputParams.Add(new SqlParameter("@MISCELLANEOUS", dynamicField.configJSON));
            ExecuteStoredProcedure(sqlFactory, "PLET_ALTER_TABLE_TLET_LE", InputParams);

        }
        public string UpdateLE(LegalEntity le)
        {
            #region Local Variables
            string connString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory sqlFactory = new SqlConnectionFactory(connString);
            List<SqlParameter> InputParams = new List<SqlParameter>();
            string leId = string.Empty;

            #endregion
            // Loading params
            if (le.le_id != 0)
                InputParams.Add(new SqlParameter("@LE_ID", le.le_id));
            InputParams.Add(new SqlParameter("@LE_NAME", le.le_name));
            InputParams.Add(new SqlParameter("@LE_TYPE", le.le_type));
            InputParams.Add(new SqlParameter("@LE_STATUS", le.le_status));
            InputParams.Add(new SqlParameter("@GAAP_TYPE", le.gaap_type));
            InputParams.Add(new SqlParameter("@ADDRESS1", le.address1));
            InputParams.Add(new SqlParameter("@ADDRESS2", le.address2));
            InputParams.Add(new SqlParameter("@CITY", le.city));
            InputParams.Add(new SqlParameter("@STATE", le.state));
            InputParams.Add(new SqlParameter("@ZIP", le.zip));
            InputParams.Add(new SqlParameter("@REGION_NAME", le.region_name));
            InputParams.Add(new SqlParameter("@COUNTRY_CODE", le.country_code));
            InputParams.Add(new SqlParameter("@DISPOSITION_DT", le.disposition_dt));
            InputParams.Add(new SqlParameter("@MERGE_DT", le.merge_dt));
            InputParams.Add(new SqlParameter("@INCORPORATED_DT", le.incorporated_dt));
            InputParams.Add(new SqlParameter("@ACQUISITION_DT", le.acquisition_dt));
            InputParams.Add(new SqlParameter("@LIQUIDATED_DT", le.liquidated_dt));
            InputParams.Add(new SqlParameter("@REGIONAL_TAX_MGR", le.regional_tax_manager));
            InputParams.Add(new SqlParameter("@FINANCE_CONTACT", le.finance_contact));
            InputParams.Add(new SqlParameter("@COMMENTS", le.comments));
            InputParams.Add(new SqlParameter("@UPDATED_BY", le.updated_by));
            InputParams.Add(new SqlParameter("@PERIOD_ID", le.period_id));
            InputParams.Add(new SqlParameter("@MISCELLANEOUS", le.miscellaneous));
            // @ADDRESS_ID follows the same nonzero le_id test as @LE_ID at the top of the
            // parameter list.
            if (le.le_id != 0)
            {
                InputParams.Add(new SqlParameter("@ADDRESS_ID", le.address_id));
            }
            DataSet ds = null;
            //Load the DS
            ds = ReturnDataSet(sqlFactory, "PLET_UPDATE_LE_DETAILS", InputParams);
            // A null dataset or one with no tables leaves leId empty, and that empty string is
            // what the caller receives.
            if (ds == null || ds.Tables.Count == 0)
            {
                //Not updating anything in database
            }
            else {
                if (ds.Tables[0].Rows.Count > 0)
                    leId = ds.Tables[0].Rows[0]["LE_ID"].ToString();
            }
            return leId;
        }
        public void DeleteAttr(DynamicField dynamicField)
        {
            #region Local Variables
            string connString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory sqlFactory = new SqlConnectionFactory(connString);
            List<SqlParameter> InputParams = new List<SqlParameter>();
            #endregion
            InputParams.Add(new SqlParameter("@FIELD_NAME", dynamicField.configJSON));
            //Load the DS
            ReturnDataSet(sqlFactory, "PLET_DELETE_ATTRIBUTE", InputParams);
        }

        /// <summary>
        /// Saves one ownership link between an entity and its parent for a period, with percentage,
        /// comments and effective date. It returns the MESSAGE text from the first result row, or
        /// an empty string when no table or no row comes back.
        /// </summary>
        public string UpdateLEOwnership(LEOwnership leo)
        {
            #region Local Variables
            string connString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory sqlFactory = new SqlConnectionFactory(connString);
            List<SqlParameter> InputParams = new List<SqlParameter>();
            #endregion

            // Loading params
            InputParams.Add(new SqlParameter("@LE_ID", leo.le_id));
            InputParams.Add(new SqlParameter("@LE_PARENT_ID", leo.parent_id));
            InputParams.Add(new SqlParameter("@PERIOD_ID", leo.period_id));
            InputParams.Add(new SqlParameter("@PERCENTAGE",leo.ownership));
            InputParams.Add(new SqlParameter("@COMMENTS",leo.comments));
            InputParams.Add(new SqlParameter("@EFFECTIVE_DT",leo.effective_dt));
            InputParams.Add(new SqlParameter("@UPDATED_BY",leo.updated_by));

            //Load the DS
            #region Local Variables
            DataSet ds = null;
            string message = string.Empty;
            #endregion
            ds = ReturnDataSet(sqlFactory, "PLET_UPDATE_OWNERSHIP_DETAILS", InputParams);
            if (ds == null || ds.Tables.Count == 0)
            {
                //no result on bad connection
            }
            else
            {
                if (ds.Tables[0].Rows.Count > 0)
                    message = ds.Tables[0].Rows[0]["MESSAGE"].ToString();
            }
            return message;
        }
        /// <summary>
        /// Sends six values for the entity-HFM link to PLET_UPDATE_LE_HFMS and reads no result.
        /// </summary>
        public void UpdateLEHFM(LEHFM lh)
        {
            #region Local Variables
            string connString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory sqlFactory = new SqlConnectionFactory(connString);
            List<SqlParameter> InputParams = new List<SqlParameter>();
            #endregion

            // Loading params
            InputParams.Add(new SqlParameter("@LE_ID", lh.le_id));
            InputParams.Add(new SqlParameter("@HFM_ID", lh.hfm_id));
            InputParams.Add(new SqlParameter("@PERIOD_ID", lh.period_id));
            InputParams.Add(new SqlParameter("@EFFECTIVE_DT", lh.effective_dt));
            InputParams.Add(new SqlParameter("@COMMENTS", lh.comments));
            InputParams.Add(new SqlParameter("@UPDATED_BY", lh.updated_by));

            //Load the DS
            ExecuteStoredProcedure(sqlFactory, "PLET_UPDATE_LE_HFMS", InputParams);
        }
        /// <summary>
        /// Identifies the ownership link to remove by entity, parent and period only; the other
        /// LEOwnership values are not sent.
        /// </summary>
        public void DeleteLEOwnership(LEOwnership leo)
        {
            #region Local Variables
            string connString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory sqlFactory = new SqlConnectionFactory(connString);
            List<SqlParameter> InputParams = new List<SqlParameter>();
            #endregion

            // Loading params
            InputParams.Add(new SqlParameter("@LE_ID", leo.le_id));
            InputParams.Add(new SqlParameter("@LE_PARENT_ID", leo.parent_id));
            InputParams.Add(new SqlParameter("@PERIOD_ID", leo.period_id));

            //Load the DS
            ExecuteStoredProcedure(sqlFactory, "PLET_DELETE_PARENT", InputParams);
        }
        /// <summary>
        /// Calls the same PLET_UPDATE_LE_HFMS procedure as UpdateLEHFM but with only HFM_ID, LE_ID
        /// and PERIOD_ID, leaving out effective date, comments and updater.
        /// </summary>
        public void DeleteLEHFM(LEHFM lh)
        {
            #region Local Variables
            string connString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory sqlFactory = new SqlConnectionFactory(connString);
            List<SqlParameter> InputParams = new List<SqlParameter>();
            #endregion

            // Loading params
            InputParams.Add(new SqlParameter("@HFM_ID", lh.hfm_id));
            InputParams.Add(new SqlParameter("@LE_ID", lh.le_id));
            InputParams.Add(new SqlParameter("@PERIOD_ID", lh.period_id));

            //Load the DS
            ExecuteStoredProcedure(sqlFactory, "PLET_UPDATE_LE_HFMS", InputParams);
        }
        /// <summary>
        /// Builds a timeline with one LegalEntity per row of table 0 for the date range. Each
        /// entity gets the ownership rows of table 1 and the HFM rows of table 2 whose PERIOD_ID
        /// equals that row's. Unlike GetLegalEntityByID, the HFM links here get no workbooks. With
        /// no dataset or no tables, an empty Timeline is returned.
        /// </summary>
        public Timeline GetLETimelineByID(int LE_ID, DateTime START_DATE, DateTime END_DATE)
        {
            #region Local Variables
            Timeline timeline = new Timeline();
            string connString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory sqlFactory = new SqlConnectionFactory(connString);
            List<SqlParameter> InputParams = new List<SqlParameter>();
            DataSet ds = null;
            #endregion

            // Loading params
            InputParams.Add(new SqlParameter("@LE_ID", LE_ID));
            InputParams.Add(new SqlParameter("@START_DATE", START_DATE));
            InputParams.Add(new SqlParameter("@END_DATE", END_DATE));

            //Load the DS
            ds = ReturnDataSet(sqlFactory, "PLET_GET_TIMELINE_LE", InputParams);
            if (ds == null || ds.Tables.Count == 0)
            {
            }
            else
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    LegalEntity current_le = new LegalEntity(dr);

                    // PERIOD_ID is compared as quoted text, so a period P1 gives the filter
                    // PERIOD_ID = 'P1'; the same filter is reused for table 2 below.
                    DataRow[] leo_drs = ds.Tables[1].Select("PERIOD_ID = '" + dr["PERIOD_ID"].ToString() + "'");
                    foreach (DataRow leo_dr in leo_drs)
                    {
                        current_le.AddOwnership(new LEOwnership(leo_dr));
                    }

                    DataRow[] le_hfm_drs = ds.Tables[2].Select("PERIOD_ID = '" + dr["PERIOD_ID"].ToString() + "'");

                    foreach (DataRow le_hfm_dr in le_hfm_drs)
                    {
                        current_le.AddLeHfm(new LEHFM(le_hfm_dr));
                    }
                    timeline.AddLE(current_le);
                }
            }

            return timeline;
        }

        /// <summary>
        /// Returns a Report holding the legal entities of table 0 and the change log rows of table
        /// 1 for the date range. ChangeLog's row constructor skips any columns the procedure leaves
        /// out. An empty Report comes back when there is no dataset or no tables.
        /// </summary>
        public Report GetLEReport(DateTime START_DATE, DateTime END_DATE)
        {
            #region Local Variables
            Report report = new Report();
            string connString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory sqlFactory = new SqlConnectionFactory(connString);
            List<SqlParameter> InputParams = new List<SqlParameter>();
            DataSet ds = null;
            #endregion

            // Loading params
            InputParams.Add(new SqlParameter("@START_DATE", START_DATE));
            InputParams.Add(new SqlParameter("@END_DATE", END_DATE));

            //Load the DS
            ds = ReturnDataSet(sqlFactory, "PLET_GET_LE_REPORTS", InputParams);
            if (ds == null || ds.Tables.Count == 0)
            {
            }
            else
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    report.AddLE(new LegalEntity(dr));
                }
                foreach (DataRow dr in ds.Tables[1].Rows)
                {
                    report.AddChangeLog(new ChangeLog(dr));
                }
            }
            return report;
        }

        /// <summary>
        /// Logger named after the class's short name, RLegalEntity.
        /// </summary>
        private static log4net.ILog logger = log4net.LogManager.GetLogger(typeof(RLegalEntity).Name);
    }
}
