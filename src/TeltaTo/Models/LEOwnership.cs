/*
 * Maps an ownership row, one LE and its parent, into a display record, reading each column only
 * when the row's table has it. Both the name and the percentage can come from either of two
 * columns, and the one read later in the constructor wins. Dates are kept only as "dd-MMM-yy"
 * strings, where a null value gives an empty string and a missing column gives null.
 */
using TeltaTo.Utilities;
using System;
using System.Data;
using System.Linq;

namespace TeltaTo.Models
{
    public class LEOwnership
    {
        public int s_no { get; set; }
        public int le_id { get; set; }
        public int parent_id { get; set; }
        public string period_id { get; set; }
        public string le_parent_name { get; set; }
        /// <summary>
        /// A percent string such as "50%", not a number; it stays null when neither OWNERSHIP nor
        /// PERCENTAGE holds a value.
        /// </summary>
        public string ownership { get; set; }
        public string comments { get; set; }
        /// <summary>
        /// The row constructor does not fill this; only streffective_dt is set.
        /// </summary>
        public DateTime? effective_dt { get; set; }
        public string streffective_dt { get; set; }
        public string updated_by { get; set; }
        public string strupdated_dt { get; set; }
        public bool displayHierarchy { get; set; }
        public string change_type { get; set; }

        public LEOwnership()
        {

        }

        public LEOwnership(DataRow dr)
        {
            if (dr.Table.Columns.Contains("S.No"))
            {
                this.s_no = DataTypesUtilities.IntNZ(dr["S.No"], 0);
            }

            if (dr.Table.Columns.Contains("LE_ID"))
            {
                this.le_id = DataTypesUtilities.IntNZ(dr["LE_ID"], 0);
            }

            // LE_NAME is also written into le_parent_name, and LE_PARENT_NAME, read below,
            // replaces it when that column is present.
            if (dr.Table.Columns.Contains("LE_NAME"))
            {
                this.le_parent_name = DataTypesUtilities.StringNZ(dr["LE_NAME"]);
            }

            if (dr.Table.Columns.Contains("PARENT_ID"))
            {
                this.parent_id = DataTypesUtilities.IntNZ(dr["PARENT_ID"], 0);
            }


            if (dr.Table.Columns.Contains("LE_PARENT_NAME"))
            {
                this.le_parent_name = DataTypesUtilities.StringNZ(dr["LE_PARENT_NAME"]);
            }

            if (dr.Table.Columns.Contains("OWNERSHIP"))
            {
                if (dr["OWNERSHIP"] != DBNull.Value)
                {
                    this.ownership = (Convert.ToDouble(dr["OWNERSHIP"]) * 100).ToString("G15")+"%";
                }
            }

            // This is read after OWNERSHIP, so a non-null PERCENTAGE wins. Fifteen significant digits
            // drop the rounding noise of the product, so 0.29 gives "29%" and 0.333 gives "33.3%".
            if (dr.Table.Columns.Contains("PERCENTAGE"))
            {
                if (dr["PERCENTAGE"] != DBNull.Value)
                {
                    this.ownership = (Convert.ToDouble(dr["PERCENTAGE"]) * 100).ToString("G15") + "%";
                }
            }

            if (dr.Table.Columns.Contains("COMMENTS"))
            {
                this.comments = DataTypesUtilities.StringNZ(dr["COMMENTS"]);
            }


            if (dr.Table.Columns.Contains("EFFECTIVE_DT"))
            {
                if (dr.IsNull("EFFECTIVE_DT") == false)
                {
                    DateTime effDate = Convert.ToDateTime(dr["EFFECTIVE_DT"]);
                    this.streffective_dt = effDate.ToString("dd-MMM-yy");
                }
                else
                    this.streffective_dt = "";
            }

            if (dr.Table.Columns.Contains("UPDATED_BY"))
            {
                this.updated_by = DataTypesUtilities.StringNZ(dr["UPDATED_BY"]);
            }

            // The parsed update date is only formatted, not stored, because this class has no
            // DateTime property for it.
            if (dr.Table.Columns.Contains("UPDATED_DT"))
            {
                if (dr.IsNull("UPDATED_DT") == false)
                {
                    DateTime updateDate = Convert.ToDateTime(dr["UPDATED_DT"]);
                    this.strupdated_dt = updateDate.ToString("dd-MMM-yy");
                }
                else
                    this.strupdated_dt = "";
            }

            if (dr.Table.Columns.Contains("DISPLAY_HIERARCHY"))
            {
                // False is passed as the fallback, and a missing column also leaves
                // displayHierarchy false.
                this.displayHierarchy = DataTypesUtilities.BoolNZ(dr["DISPLAY_HIERARCHY"], false);
            }

            if (dr.Table.Columns.Contains("CHANGE_TYPE"))
            {
                this.change_type = DataTypesUtilities.StringNZ(dr["CHANGE_TYPE"]);
            }
        }
    }
}
