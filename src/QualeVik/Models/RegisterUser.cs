/*
 * Two shapes of registration data: RegisterUser carries the fields a caller supplies and has no
 * row constructor, while RegisterData reads back an id, username, first name and role from a
 * DataRow.
 */
using TeltaTo.Utilities;
using System;
using System.Data;
using System.Linq;

namespace QualeVik.Models
{
    public class RegisterUser
    {
        public string USER_ID { get; set; }
        public string FNAME { get; set; }
        public string LNAME { get; set; }
        public string EMAIL { get; set; }
        public string PASSWORD { get; set; }
        public string PHONE { get; set; }
        /// <summary>
        /// Named ROLEID here, while RegisterData and LUser read the role from a column named
        /// ROLE_ID.
        /// </summary>
        public string ROLEID { get; set; }      

        public RegisterUser() { }
    }

    public class RegisterData
    {
        public string USER_ID { get; set; }
        public string USERNAME { get; set; }
        public string FNAME { get; set; }
        public string ROLE_ID { get; set; }
        
        public RegisterData() { }
        /// <summary>
        /// Copies only these four columns when present in the row's table; other columns are
        /// ignored, and an absent one leaves its property null.
        /// </summary>
        public RegisterData(DataRow dr)
        {                   
            if (dr.Table.Columns.Contains("USER_ID")) { try { this.USER_ID = dr["USER_ID"].StringNZ(); } catch (Exception ex) { this.USER_ID = dr["USER_ID"].StringNZ(); } }          
            if (dr.Table.Columns.Contains("USERNAME")) { try { this.USERNAME = dr["USERNAME"].StringNZ(); } catch (Exception ex) { this.USERNAME = dr["USERNAME"].StringNZ(); } }
            if (dr.Table.Columns.Contains("FNAME")) { try { this.FNAME = dr["FNAME"].StringNZ(); } catch (Exception ex) { this.FNAME = dr["FNAME"].StringNZ(); } }
            if (dr.Table.Columns.Contains("ROLE_ID")) { try { this.ROLE_ID = dr["ROLE_ID"].StringNZ(); } catch (Exception ex) { this.ROLE_ID = dr["ROLE_ID"].StringNZ(); } }
          
        }
    }
}
