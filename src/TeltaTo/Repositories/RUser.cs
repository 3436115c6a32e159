/*
 * Handles user accounts: sign-in checks, registration and updates, role and user listings,
 * password changes and a directory lookup of a display name. Each database method reads the "conn"
 * connection string, builds a SqlConnectionFactory and a parameter list, and calls a stored
 * procedure through ReturnDataSet, or through ExecuteStoredProcedure in UpdateUser. ValidateUser,
 * CheckUser and RegisterUser return null when the first table has no rows. The two list methods
 * return null when reading fails, so callers must tell null apart from an empty list.
 */
using QualeVik.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.DirectoryServices;
using TeltaTo.Models;
using System.Configuration;
using TeltaTo.Utilities;

namespace TeltaTo.Repositories
{
    public class RUser : RepositoryBase
    {
        IConnectionFactory dbFactory;

        public RUser(IConnectionFactory factory)
        {
            dbFactory = factory;
        }

        /// <summary>
        /// The first row of the first table becomes the user. If the procedure returns no rows,
        /// Rows[0] throws IndexOutOfRangeException and the method returns null. Only that exception
        /// is caught, so a null data set surfaces as a NullReferenceException.
        /// </summary>
        public LUser ValidateUser(string username, string password)
        {
            //Initialize the Database
            string connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory dbUse = new SqlConnectionFactory(connectionString);

            //Initialize the parameter list
            List<SqlParameter> Parameters = new List<SqlParameter>();
            Parameters.Add(new SqlParameter("@USERNAME", username));
            Parameters.Add(new SqlParameter("@PASSWORD", password));

            DataSet ds = null;
            ds = ReturnDataSet(dbUse, "PLET_AUTH_USER", Parameters);

            LUser objuser = null;
            try
            {
                objuser = new LUser(ds.Tables[0].Rows[0]);
            }
            catch (IndexOutOfRangeException e)
            {
                objuser = null;
            }

            return objuser;
        }

        public RegisterData RegisterUser(RegisterUser ru)
        {
            //Initialize the Database
            string connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory dbUse = new SqlConnectionFactory(connectionString);

            //Initialize the parameter list
            List<SqlParameter> Parameters = new List<SqlParameter>();
            Parameters.Add(new SqlParameter("@FNAME", ru.FNAME));
            Parameters.Add(new SqlParameter("@LNAME", ru.LNAME));
            Parameters.Add(new SqlParameter("@EMAIL", ru.EMAIL));
            Parameters.Add(new SqlParameter("@PASSWORD", ru.PASSWORD));
            Parameters.Add(new SqlParameter("@PHONE", ru.PHONE));
            Parameters.Add(new SqlParameter("@USER_ID", ru.USER_ID));
            Parameters.Add(new SqlParameter("@ROLE_ID", ru.ROLEID));

            DataSet ds = null;
            ds = ReturnDataSet(dbUse, "PLET_REGISTER_USER", Parameters);

            RegisterData result = null;
            try
            {
                result = new RegisterData(ds.Tables[0].Rows[0]);
            }
            catch (IndexOutOfRangeException e)
            {
                result = null;
            }

            return result;

        }


        public static string GetUserFullName(string domain, string userName)
        {
            using (DirectoryEntry de = new DirectoryEntry("WinNT://" + domain + "/" + userName + ",User"))
            {
                return de.Properties["FullName"].Value.ToString();
            }
        }

        /// <summary>
        /// Any exception while reading rows, including a NullReferenceException from a null data
        /// set, is caught and replaces the whole result with null, discarding rows already added. A
        /// table with no rows gives an empty list.
        /// </summary>
        public List<LUser> GetAllUserList()
        {
            List<LUser> result = new List<LUser>();
            //Initialize the Database
            string connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory dbUse = new SqlConnectionFactory(connectionString);
            //Initialize the parameter list
            List<SqlParameter> Parameters = new List<SqlParameter>();
            DataSet ds = null;

            ds = ReturnDataSet(dbUse, "PLET_GETALL_USERLIST", Parameters);

            try
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    result.Add(new LUser(dr));
                }
            }
            catch (Exception e)
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Looks up a user by name alone, with no password, and applies the same rule as
        /// ValidateUser: no row means null.
        /// </summary>
        public LUser CheckUser(string username)
        {
            //Initialize the Database
            string connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory dbUse = new SqlConnectionFactory(connectionString);

            //Initialize the parameter list
            List<SqlParameter> Parameters = new List<SqlParameter>();
            Parameters.Add(new SqlParameter("@USERNAME", username));

            DataSet ds = null;
            ds = ReturnDataSet(dbUse, "PLET_CHECK_USER", Parameters);

            LUser objuser = null;
            try
            {
                objuser = new LUser(ds.Tables[0].Rows[0]);
            }
            catch (IndexOutOfRangeException e)
            {
                objuser = null;
            }

            return objuser;
        }

        /// <summary>
        /// Follows the same pattern as GetAllUserList: no rows gives an empty list, and any
        /// exception while building LRoles gives null.
        /// </summary>
        public List<LRoles> GetRoles()
        {
            List<LRoles> result = new List<LRoles>();
            //Initialize the Database
            string connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory dbUse = new SqlConnectionFactory(connectionString);
            //Initialize the parameter list
            List<SqlParameter> Parameters = new List<SqlParameter>();
            DataSet ds = null;

            ds = ReturnDataSet(dbUse, "PLET_GET_ROLES", Parameters);

            try
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    result.Add(new LRoles(dr));
                }
            }
            catch (Exception e)
            {
                result = null;
            }

            return result;
        }

        public void UpdateUser(LUser user)
        {
            //Initialize the Database
            string connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory dbUse = new SqlConnectionFactory(connectionString);
            //Initialize the parameter list
            List<SqlParameter> Parameters = new List<SqlParameter>();

            // Both branches add @USER_ID, so the parameter is always present. When USER_ID is
            // null, the parameter gets a null Value rather than DBNull.Value.
            if (user.USER_ID != null)
            {
                Parameters.Add(new SqlParameter("@USER_ID", user.USER_ID));
            }
            else
            {
                Parameters.Add(new SqlParameter("@USER_ID", null));
            }

            Parameters.Add(new SqlParameter("@FNAME", user.FNAME));
            Parameters.Add(new SqlParameter("@LNAME", user.LNAME));
            Parameters.Add(new SqlParameter("@EMAIL", user.EMAIL));
            Parameters.Add(new SqlParameter("@PASSWORD", user.PASSWORD));
            Parameters.Add(new SqlParameter("@PHONE", user.PHONE));
            Parameters.Add(new SqlParameter("@ROLE_ID", user.ROLE_ID));
            Parameters.Add(new SqlParameter("@ISACTIVE", user.ISACTIVE));

            ExecuteStoredProcedure(dbUse, "PLET_REGISTER_USER", Parameters);
        }

        public string ChangePassword(string UserID, string Password)
        {
            //Initialize the Database
            string connectionString = ConfigurationManager.ConnectionStrings["conn"].ConnectionString;
            SqlConnectionFactory dbUse = new SqlConnectionFactory(connectionString);
            //Initialize the parameter list
            List<SqlParameter> Parameters = new List<SqlParameter>();
            string userId = string.Empty;

            if (UserID != null)
                Parameters.Add(new SqlParameter("@USER_ID", UserID));

            Parameters.Add(new SqlParameter("@PASSWORD", Password));

            DataSet ds = null;
            ds = ReturnDataSet(dbUse, "PLET_CHANGE_PASSWORD", Parameters);

            // Nothing happens in this branch, so userId keeps its initial empty string.
            if (ds == null || ds.Tables.Count == 0)
            {

            }
            else
            {
                if(ds.Tables[0].Rows.Count>0)
                    userId= ds.Tables[0].Rows[0]["USER_ID"].ToString();
            }

            return userId;
        }
    }
}
