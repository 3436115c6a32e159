/*
 * Loads reference data for filters and edit screens by calling one stored procedure per method and
 * turning each returned result table into model objects. Every method reads the "conn" connection
 * string from configuration, wraps it in a new SqlConnectionFactory, fills a SqlParameter list and
 * passes both to ReturnDataSet from RepositoryBase. Result tables are read strictly by position,
 * so the order of Tables[0], Tables[1] and so on must match the order in which the procedure
 * returns its result sets. When ReturnDataSet gives null, every method returns its freshly
 * created, empty result object instead of null.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

using TeltaTo.Models;
using TeltaTo.Utilities;

namespace TeltaTo.Repositories
{
    /// <summary>
    /// The public methods do not depend on each other and build their own connection factory on
    /// each call, so they can be called in any order.
    /// </summary>
    public class RLookups : RepositoryBase
    {
        IConnectionFactory dbFactory;

        public RLookups(IConnectionFactory factory)
        {
            dbFactory = factory;
        }

        public List<Period> GetAllPeriods(int? le_id, int? hfm_id)
        {
            List<Period> results = new List<Period>();
            //Initialize the Database
            string connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory dbUse = new SqlConnectionFactory(connectionString);

            //Initialize the parameter list
            List<SqlParameter> Parameters = new List<SqlParameter>();

            if (le_id.HasValue)
            {
                // The nullable int is boxed as the parameter value, so @LE_ID carries the
                // underlying number rather than a Nullable wrapper.
                Parameters.Add(new SqlParameter("@LE_ID", le_id));

            }
            if (hfm_id.HasValue)
            {
                Parameters.Add(new SqlParameter("@HFM_ID", hfm_id));

            }

            DataSet ds = null;
            // Only Tables[0] is read below, so any further result sets from this procedure are
            // ignored.
            ds = ReturnDataSet(dbUse, "PLET_PERIODS", Parameters);

            // A null data set leaves the list empty, so callers get zero periods rather than null.
            if (ds != null)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    results.Add(new Period(row));
                }
            }

            return results;
        }

        /// <summary>
        /// Sends no parameters and expects seven result tables. Indexes 0 to 6 feed the seven Add
        /// methods in order. If the procedure returns fewer tables, Tables[n] throws
        /// IndexOutOfRangeException, which this method does not catch.
        /// </summary>
        public DashboardLookup GetAdvancedFilter()
        {
            DashboardLookup results = new DashboardLookup();

            //Initialize the Database
            string connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory dbUse = new SqlConnectionFactory(connectionString);

            //Initialize the parameter list
            List<SqlParameter> Parameters = new List<SqlParameter>();

            DataSet ds = null;
            ds = ReturnDataSet(dbUse, "PLET_GET_ADVANCED_FILTERS", Parameters);

            // Tables are matched by index only and their names are never checked. Swapping two
            // result sets in the procedure changes which collection each set lands in.
            if (ds != null)
            {
                //  Dashboard LE Status
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    results.AddLEStatus(new LEStatus(row));
                }

                //  Dashboard LE Type
                foreach (DataRow row in ds.Tables[1].Rows)
                {
                    results.AddLETypes(new LEType(row));
                }

                //  Dashboard GAAP Type
                foreach (DataRow row in ds.Tables[2].Rows)
                {
                    results.AddGaapType(new GAAPType(row));
                }

                //  Dashboard Jurdisdiction
                foreach (DataRow row in ds.Tables[3].Rows)
                {
                    results.AddJurisdiction(new Jurisdiction(row));
                }

                //  Dashboard Segment 
                foreach (DataRow row in ds.Tables[4].Rows)
                {
                    results.AddSegment(new Segment(row));
                }

                //  HFM
                foreach (DataRow row in ds.Tables[5].Rows)
                {
                    results.AddLookupHFM(new LookupHFM(row));
                }

                //  Workbook
                foreach (DataRow row in ds.Tables[6].Rows)
                {
                    results.AddLookupWorkbook(new LookupWorkbook(row));
                }
            }
            return results;
        }

        public LELookup GetLELookups(int LE_ID, string PERIOD_ID)
        {
            LELookup results = new LELookup();

            //Initialize the Database
            string connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory dbUse = new SqlConnectionFactory(connectionString);

            //Initialize the parameter list
            List<SqlParameter> Parameters = new List<SqlParameter>();
            Parameters.Add(new SqlParameter("@LE_ID", LE_ID));
            Parameters.Add(new SqlParameter("@PERIOD_ID", PERIOD_ID));

            DataSet ds = null;
            ds = ReturnDataSet(dbUse, "PLET_GET_LE_LOOKUPS", Parameters);

            if (ds != null)
            {
                //  Dashboard LE Status
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    results.AddLEStatus(new LEStatus(row));
                }

                //  Dashboard LE Type
                foreach (DataRow row in ds.Tables[1].Rows)
                {
                    results.AddLETypes(new LEType(row));
                }

                //  Dashboard GAAP Type
                foreach (DataRow row in ds.Tables[2].Rows)
                {
                    // GAAP types go through AddLEGaapType on LELookup, whereas GetAdvancedFilter
                    // uses AddGaapType on DashboardLookup. The two result classes expose different
                    // Add methods for the same GAAPType model.
                    results.AddLEGaapType(new GAAPType(row));
                }

                //  Dashboard Jurdisdiction
                foreach (DataRow row in ds.Tables[3].Rows)
                {
                    results.AddLEJurisdiction(new Jurisdiction(row));
                }

                //  Region
                foreach (DataRow row in ds.Tables[4].Rows)
                {
                    results.AddLERegion(new Region(row));
                }

                //  User
                foreach (DataRow row in ds.Tables[5].Rows)
                {
                    results.AddLEUser(new User(row));
                }

                //  Unmapped Owner
                foreach (DataRow row in ds.Tables[6].Rows)
                {
                    // Table 6 rows are built as LookupLE and table 7 rows as LookupHFM. These are
                    // the same models GetTimelineLookup uses for its LE and HFM tables.
                    results.AddUnmappedOwner(new LookupLE(row));
                }

                //  Unmapped HFM
                foreach (DataRow row in ds.Tables[7].Rows)
                {
                    results.AddUnmappedHFM(new LookupHFM(row));
                }
            }
            return results;
        }

        public HFMLookup GetHFMLookups(int HFM_ID, string PERIOD_ID)
        {
            HFMLookup results = new HFMLookup();

            //Initialize the Database
            string connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory dbUse = new SqlConnectionFactory(connectionString);

            //Initialize the parameter list
            List<SqlParameter> Parameters = new List<SqlParameter>();
            Parameters.Add(new SqlParameter("@HFM_ID", HFM_ID));
            Parameters.Add(new SqlParameter("@PERIOD_ID", PERIOD_ID));

            DataSet ds = null;
            ds = ReturnDataSet(dbUse, "PLET_GET_HFM_LOOKUPS", Parameters);

            if (ds != null)
            {
                //  Dashboard jurisdiction
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    results.AddJurisdiction(new Jurisdiction(row));
                }

                //  Dashboard segment
                foreach (DataRow row in ds.Tables[1].Rows)
                {
                    results.AddSegment(new Segment(row));
                }

                //  User
                foreach (DataRow row in ds.Tables[2].Rows)
                {
                    results.AddUser(new User(row));
                }

                //  region
                foreach (DataRow row in ds.Tables[3].Rows)
                {
                    results.AddRegion(new Region(row));
                }

                //  workbook
                foreach (DataRow row in ds.Tables[4].Rows)
                {
                    results.AddWorkbook(new LookupWorkbook(row));
                }
            }
            return results;
        }

        /// <summary>
        /// Sends no parameters and reads only the first table, loading its rows as jurisdictions
        /// through AddWbkJurisdiction.
        /// </summary>
        public WorkbookLookup GetWorkbookLookups()
        {
            WorkbookLookup results = new WorkbookLookup();

            //Initialize the Database
            string connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory dbUse = new SqlConnectionFactory(connectionString);

            //Initialize the parameter list
            List<SqlParameter> Parameters = new List<SqlParameter>();

            DataSet ds = null;
            ds = ReturnDataSet(dbUse, "PLET_GET_WORKBOOK_LOOKUPS", Parameters);

            if (ds != null)
            {
                //  Workbook jurisdiction
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    results.AddWbkJurisdiction(new Jurisdiction(row));
                }
            }
            return results;
        }

        /// <summary>
        /// Reads three tables in order, as periods, LEs and HFM units. Period rows use the same
        /// Period constructor as GetAllPeriods.
        /// </summary>
        public TimelineLookup GetTimelineLookup()
        {
            TimelineLookup results = new TimelineLookup();

            //Initialize the Database
            string connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory dbUse = new SqlConnectionFactory(connectionString);

            //Initialize the parameter list
            List<SqlParameter> Parameters = new List<SqlParameter>();

            DataSet ds = null;
            ds = ReturnDataSet(dbUse, "PLET_GET_TIMELINE_LOOKUPS", Parameters);

            if (ds != null)
            {
                //  Periods
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    results.AddPeriod(new Period(row));
                }

                //  LE
                foreach (DataRow row in ds.Tables[1].Rows)
                {
                    results.AddLE(new LookupLE(row));
                }

                //  HFM
                foreach (DataRow row in ds.Tables[2].Rows)
                {
                    results.AddHFM(new LookupHFM(row));
                }
            }
            return results;
        }

        public HierarchyLookup GetHierarchyLELookups(string PERIOD_ID)
        {
            HierarchyLookup results = new HierarchyLookup();

            //Initialize the Database
            string connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory dbUse = new SqlConnectionFactory(connectionString);

            //Initialize the parameter list
            List<SqlParameter> Parameters = new List<SqlParameter>();
            Parameters.Add(new SqlParameter("@PERIOD_ID", PERIOD_ID));

            DataSet ds = null;
            ds = ReturnDataSet(dbUse, "PLET_GET_HIERARCHY_LE_LOOKUPS", Parameters);

            if (ds != null)
            {
                //  LE
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    results.AddLE(new LookupLE(row));
                }

                //  Jurisdiction
                foreach (DataRow row in ds.Tables[1].Rows)
                {
                    results.AddLEJuris(new LookupLEJurisdiction(row));
                }
            }
            return results;
        }
    }
}
