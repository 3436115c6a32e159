/*
 * Holds one user record for add and edit screens and can be built from a DataRow. The DataRow
 * constructor checks each column by name before reading it, so a result set may carry any subset
 * of the columns. A missing column leaves its property at the type default: null for strings and
 * nullable values, false for flags, DateTime.MinValue for ADDEDON. Text, flag and count columns
 * are read through DataTypesUtilities. The two date columns are parsed with Convert.ToDateTime and
 * also rendered as dd-MMM-yy display strings. The parameterless constructor sets nothing, so the
 * caller fills every property.
 */
using TeltaTo.Utilities;
using System;
using System.Data;

namespace QualeVik.Models
{
    public class AddEditUser
    {
        public string USER_ID { get; set; }
        public string USERNAME { get; set; }
        public string FNAME { get; set; }
        public string ROLE_ID { get; set; }
        public string LNAME { get; set; }
        public bool ISLOCKED { get; set; }
        public string EMAIL { get; set; }
        public string PHONE { get; set; }
        /// <summary>
        /// Stays null both when the LASTLOGIN column is absent and when it holds a database null;
        /// only a non-null value sets it, together with strLAST_LOGIN.
        /// </summary>
        public DateTime? LASTLOGIN { get; set; }
        /// <summary>
        /// Display form of LASTLOGIN: an empty string when the column is present but null, and null
        /// when the column is absent.
        /// </summary>
        public string strLAST_LOGIN { get; set; }
        public string strAddedOn { get; set; }
        public bool ISACTIVE { get; set; }
        public int? RETRYATTEMPTS { get; set; }
        public string ADDEDBY { get; set; }
        public string MSG { get; set; }

        /// <summary>
        /// Not nullable, so a null or absent ADDEDON column leaves DateTime.MinValue here. Check
        /// whether strAddedOn is empty or null to tell that case apart from a real date.
        /// </summary>
        public DateTime ADDEDON { get; set; }
        public AddEditUser()
        {

        }

        /// <summary>
        /// Each block is guarded by Columns.Contains, so asking for a column the row's table lacks
        /// never reaches the DataRow indexer, which would throw ArgumentException.
        /// </summary>
        public AddEditUser(DataRow dr)
        {
            if (dr.Table.Columns.Contains("USERNAME"))
            {
                try
                {
                    USERNAME = DataTypesUtilities.StringNZ(dr["USERNAME"]);
                }
                catch (Exception)
                {
                    USERNAME = DataTypesUtilities.StringNZ(dr["USERNAME"]);
                }
            }
            if (dr.Table.Columns.Contains("FNAME"))
            {
                try
                {
                    FNAME = DataTypesUtilities.StringNZ(dr["FNAME"]);
                }
                catch (Exception)
                {
                    FNAME = DataTypesUtilities.StringNZ(dr["FNAME"]);
                }
            }
            if (dr.Table.Columns.Contains("LNAME"))
            {
                try
                {
                    LNAME = DataTypesUtilities.StringNZ(dr["LNAME"]);
                }
                catch (Exception)
                {
                    LNAME = DataTypesUtilities.StringNZ(dr["LNAME"]);
                }
            }
            if (dr.Table.Columns.Contains("EMAIL"))
            {
                try
                {
                    EMAIL = DataTypesUtilities.StringNZ(dr["EMAIL"]);
                }
                catch (Exception)
                {
                    EMAIL = DataTypesUtilities.StringNZ(dr["EMAIL"]);
                }
            }
            if (dr.Table.Columns.Contains("PHONE"))
            {
                try
                {
                    PHONE = DataTypesUtilities.StringNZ(dr["PHONE"]);
                }
                catch (Exception)
                {
                    PHONE = DataTypesUtilities.StringNZ(dr["PHONE"]);
                }
            }
            if (dr.Table.Columns.Contains("LASTLOGIN"))
            {
                // IsNull is checked first because Convert.ToDateTime cannot convert DBNull and
                // would throw InvalidCastException.
                if (!dr.IsNull("LASTLOGIN"))
                {
                    DateTime login = Convert.ToDateTime(dr["LASTLOGIN"]);
                    LASTLOGIN = login;
                    // dd-MMM-yy gives a two-digit day, the current culture's abbreviated month
                    // name and a two-digit year. For example, a day of 5 prints as 05 and the
                    // century is dropped.
                    strLAST_LOGIN = login.ToString("dd-MMM-yy");
                }
                else
                {
                    strLAST_LOGIN = "";
                }
            }
            if (dr.Table.Columns.Contains("ISACTIVE"))
            {

                try
                {
                    ISACTIVE = DataTypesUtilities.BoolNZ(dr["ISACTIVE"], false);
                }
                catch (Exception)
                {
                    ISACTIVE = DataTypesUtilities.BoolNZ(dr["ISACTIVE"], false);
                }
            }
            if (dr.Table.Columns.Contains("ISLOCKED"))
            {
                try
                {
                    ISLOCKED = DataTypesUtilities.BoolNZ(dr["ISLOCKED"], false);
                }
                catch (Exception)
                {
                    ISLOCKED = DataTypesUtilities.BoolNZ(dr["ISLOCKED"], false);
                }
            }
            if (dr.Table.Columns.Contains("RETRYATTEMPTS"))
            {
                try
                {
                    RETRYATTEMPTS = DataTypesUtilities.IntNZ(dr["RETRYATTEMPTS"]);
                }
                catch (Exception)
                {
                    RETRYATTEMPTS = DataTypesUtilities.IntNZ(dr["RETRYATTEMPTS"]);
                }
            }
            if (dr.Table.Columns.Contains("ADDEDBY"))
            {
                try
                {
                    ADDEDBY = DataTypesUtilities.StringNZ(dr["ADDEDBY"]);
                }
                catch (Exception)
                {
                    ADDEDBY = DataTypesUtilities.StringNZ(dr["ADDEDBY"]);
                }
            }
            if (dr.Table.Columns.Contains("ADDEDON"))
            {
                if (!dr.IsNull("ADDEDON"))
                {
                    DateTime added = Convert.ToDateTime(dr["ADDEDON"]);
                    ADDEDON = added;
                    strAddedOn = added.ToString("dd-MMM-yy");
                }
                else
                {
                    // An empty string here, rather than null, marks a column that is present but
                    // null, while ADDEDON itself stays at DateTime.MinValue.
                    strAddedOn = "";
                }

            }
            if (dr.Table.Columns.Contains("ROLE_ID"))
            {
                try
                {
                    ROLE_ID = DataTypesUtilities.StringNZ(dr["ROLE_ID"]);
                }
                catch (Exception)
                {
                    ROLE_ID = DataTypesUtilities.StringNZ(dr["ROLE_ID"]);
                }
            }
            if (dr.Table.Columns.Contains("USER_ID"))
            {
                try
                {
                    USER_ID = DataTypesUtilities.StringNZ(dr["USER_ID"]);
                }
                catch (Exception)
                {
                    USER_ID = DataTypesUtilities.StringNZ(dr["USER_ID"]);
                }
            }
            if (dr.Table.Columns.Contains("MSG"))
            {
                try
                {
                    MSG = DataTypesUtilities.StringNZ(dr["MSG"]);
                }
                catch (Exception)
                {
                    MSG = DataTypesUtilities.StringNZ(dr["MSG"]);
                }
            }



        }
    }
}
