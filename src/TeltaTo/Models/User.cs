/*
 * Basic user record built from a DataRow in which every column is optional; each present column is
 * copied through DataTypesUtilities.StringNZ, and an absent one leaves its property null.
 */
using TeltaTo.Utilities;
using System.Data;

namespace TeltaTo.Models
{
    public class User
    {
        public string user_id { get; set; }
        public string user_name { get; set; }
        public string fname { get; set; }
        public string lname { get; set; }
        /// <summary>
        /// Kept as text, so role ids are compared as strings rather than numbers.
        /// </summary>
        public string role_id { get; set; }
        public string description { get; set; }

        public User()
        {

        }

        public User(DataRow dr)
        {
            if (dr.Table.Columns.Contains("USER_ID"))
            {
                user_id = DataTypesUtilities.StringNZ(dr["USER_ID"]);
            }
            // The USERNAME column fills user_name, whose name differs by the underscore.
            if (dr.Table.Columns.Contains("USERNAME"))
            {
                user_name = DataTypesUtilities.StringNZ(dr["USERNAME"]);
            }
            if (dr.Table.Columns.Contains("FNAME"))
            {
                fname = DataTypesUtilities.StringNZ(dr["FNAME"]);
            }
            if (dr.Table.Columns.Contains("LNAME"))
            {
                lname = DataTypesUtilities.StringNZ(dr["LNAME"]);
            }
            if (dr.Table.Columns.Contains("ROLE_ID"))
            {
                role_id = DataTypesUtilities.StringNZ(dr["ROLE_ID"]);
            }
            if (dr.Table.Columns.Contains("DESCRIPTION"))
            {
                // DESCRIPTION is read like the others, so a row without it leaves description null
                // rather than failing.
                description = DataTypesUtilities.StringNZ(dr["DESCRIPTION"]);
            }

        }
    }
}
