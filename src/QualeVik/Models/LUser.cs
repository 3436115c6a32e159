/*
 * Maps a user record from a DataRow into settable properties, one column per property. Only
 * columns that the row's table contains are copied, so a query returning a subset still builds a
 * partial user. Date columns are kept both as values and as display strings.
 */
using TeltaTo.Utilities;
using System;
using System.Data;

namespace QualeVik.Models
{
    public class LUser
    {
        public string USER_ID { get; set; }
        /// <summary>
        /// Typed object, unlike the other text fields, and the row constructor never assigns it, so
        /// only callers set it.
        /// </summary>
        public object PASSWORD { get; set; }
        public string USERNAME { get; set; }
        public string FNAME { get; set; }
        public string ROLE_ID { get; set; }
        public string LNAME { get; set; }
        public bool ISLOCKED { get; set; }
        public string EMAIL { get; set; }
        public string PHONE { get; set; }
        public DateTime? LASTLOGIN { get; set; }
        /// <summary>
        /// Display form of LASTLOGIN: empty when the column holds DBNull, and left null when the
        /// column is absent from the table.
        /// </summary>
        public string strLAST_LOGIN { get; set; }
        public string strAddedOn { get; set; }
        public bool ISACTIVE { get; set; }
        public int? RETRYATTEMPTS { get; set; }
        public string ADDEDBY { get; set; }
        public string MSG { get; set; }
        /// <summary>
        /// Not nullable, so a DBNull or absent ADDEDON column leaves DateTime.MinValue here; only
        /// strAddedOn tells those two cases apart.
        /// </summary>
        public DateTime  ADDEDON { get; set; }
        public LUser() { }
        /// <summary>
        /// Each line checks the column name first, because indexing a DataRow by a column its table
        /// lacks throws an ArgumentException.
        /// </summary>
        public LUser(DataRow dr)
        {
            if (dr.Table.Columns.Contains("USERNAME")) { try { this.USERNAME = dr["USERNAME"].StringNZ(); } catch (Exception ex) { this.USERNAME = dr["USERNAME"].StringNZ(); } }
            if (dr.Table.Columns.Contains("FNAME")) { try { this.FNAME = dr["FNAME"].StringNZ(); } catch (Exception ex) { this.FNAME = dr["FNAME"].StringNZ(); } }
            if (dr.Table.Columns.Contains("LNAME")) { try { this.LNAME = dr["LNAME"].StringNZ(); } catch (Exception ex) { this.LNAME = dr["LNAME"].StringNZ(); } }
            if (dr.Table.Columns.Contains("EMAIL")) { try { this.EMAIL = dr["EMAIL"].StringNZ(); } catch (Exception ex) { this.EMAIL = dr["EMAIL"].StringNZ(); } }
            if (dr.Table.Columns.Contains("PHONE")) { try { this.PHONE = dr["PHONE"].StringNZ(); } catch (Exception ex) { this.PHONE = dr["PHONE"].StringNZ(); } }
            // DBNull is tested before Convert.ToDateTime, which cannot convert DBNull. "dd-MMM-yy"
            // yields a two-digit day, the current culture's abbreviated month name and a two-digit
            // year.
            if (dr.Table.Columns.Contains("LASTLOGIN")) { if (!dr.IsNull("LASTLOGIN")) { DateTime login = Convert.ToDateTime(dr["LASTLOGIN"]); this.LASTLOGIN = login; this.strLAST_LOGIN = login.ToString("dd-MMM-yy"); } else { this.strLAST_LOGIN = ""; } }
            if (dr.Table.Columns.Contains("ISACTIVE")) { try { this.ISACTIVE = dr["ISACTIVE"].BoolNZ(); } catch (Exception ex) { this.ISACTIVE = dr["ISACTIVE"].BoolNZ(); } }
            if (dr.Table.Columns.Contains("ISLOCKED")) { try { this.ISLOCKED = dr["ISLOCKED"].BoolNZ(); } catch (Exception ex) { this.ISLOCKED = dr["ISLOCKED"].BoolNZ(); } }
            if (dr.Table.Columns.Contains("RETRYATTEMPTS")) { try { this.RETRYATTEMPTS = dr["RETRYATTEMPTS"].IntNZ(); } catch (Exception ex) { this.RETRYATTEMPTS = dr["RETRYATTEMPTS"].IntNZ(); } }
            if (dr.Table.Columns.Contains("ADDEDBY")) { try { this.ADDEDBY = dr["ADDEDBY"].StringNZ(); } catch (Exception ex) { this.ADDEDBY = dr["ADDEDBY"].StringNZ(); } }
            // Same pattern as LASTLOGIN, except that ADDEDON is not nullable, so only strAddedOn
            // records the null case as an empty string.
            if (dr.Table.Columns.Contains("ADDEDON")) { if (!dr.IsNull("ADDEDON")) { DateTime added = Convert.ToDateTime(dr["ADDEDON"]); this.ADDEDON = added; this.strAddedOn = added.ToString("dd-MMM-yy"); } else { this.strAddedOn = ""; } }
            if (dr.Table.Columns.Contains("ROLE_ID")) { try { this.ROLE_ID = dr["ROLE_ID"].StringNZ(); } catch (Exception ex) { this.ROLE_ID = dr["ROLE_ID"].StringNZ(); } }
            if (dr.Table.Columns.Contains("USER_ID")) { try { this.USER_ID = dr["USER_ID"].StringNZ(); } catch (Exception ex) { this.USER_ID = dr["USER_ID"].StringNZ(); } }           
            if (dr.Table.Columns.Contains("MSG")) { try { this.MSG = dr["MSG"].StringNZ(); } catch (Exception ex) { this.MSG = dr["MSG"].StringNZ(); } }
        }
    }
}
