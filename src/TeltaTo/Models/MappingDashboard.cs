/*
 * Flattens one mapping row of legal entity, HFM and workbook data into a dashboard line. Every
 * column is optional: when absent, ids stay 0, strings stay null and displayHierarchy stays false.
 * The is_branch flag is also turned into Yes or No text in branch. UPDATED_DT is kept only as a
 * dd-MMM-yy string.
 */
using TeltaTo.Utilities;
using System;
using System.Data;

namespace TeltaTo.Models
{
    public class MappingDashboard
    {
        public int le_id { get; set; }
        public int hfm_id { get; set; }
        public int workbook_id { get; set; }
        public string le_name { get; set; }
        public string hfm_label { get; set; }
        public string workbook_num { get; set; }
        public string le_status { get; set; }
        public string juristriction { get; set; }
        public string segment { get; set; }
        /// <summary>
        /// Left null when IS_BRANCH is absent, in which case branch also stays null.
        /// </summary>
        public bool? is_branch { get; set; }
        public string branch { get; set; }
        /// <summary>
        /// Not set by the DataRow constructor; only strupdated_dt receives UPDATED_DT.
        /// </summary>
        public DateTime? updated_dt { get; set; }
        public string strupdated_dt { get; set; }
        public bool displayHierarchy { get; set; }
        public string le_color { get; set; }

        public MappingDashboard()
        {
        }

        public MappingDashboard(DataRow dr)
        {
            if (dr.Table.Columns.Contains("LE_ID"))
            {
                le_id = DataTypesUtilities.IntNZ(dr["LE_ID"], 0);
            }
            if (dr.Table.Columns.Contains("HFM_ID"))
            {
                hfm_id = DataTypesUtilities.IntNZ(dr["HFM_ID"], 0);
            }
            if (dr.Table.Columns.Contains("WORKBOOK_ID"))
            {
                workbook_id = DataTypesUtilities.IntNZ(dr["WORKBOOK_ID"], 0);
            }
            if (dr.Table.Columns.Contains("LE_NAME"))
            {
                le_name = DataTypesUtilities.StringNZ(dr["LE_NAME"]);
            }
            if (dr.Table.Columns.Contains("HFM_LABEL"))
            {
                hfm_label = DataTypesUtilities.StringNZ(dr["HFM_LABEL"]);
            }
            if (dr.Table.Columns.Contains("WORKBOOK_NUM"))
            {
                workbook_num = DataTypesUtilities.StringNZ(dr["WORKBOOK_NUM"]);
            }
            if (dr.Table.Columns.Contains("LE_STATUS"))
            {
                le_status = DataTypesUtilities.StringNZ(dr["LE_STATUS"]);
            }
            if (dr.Table.Columns.Contains("LE_COLOR"))
            {
                le_color = DataTypesUtilities.StringNZ(dr["LE_COLOR"]);
            }
            if (dr.Table.Columns.Contains("JURISDICTION"))
            {
                // The JURISDICTION column lands in the property spelled juristriction, so code
                // reading this value must use that name.
                juristriction = DataTypesUtilities.StringNZ(dr["JURISDICTION"]);
            }
            if (dr.Table.Columns.Contains("SEGMENT"))
            {
                segment = DataTypesUtilities.StringNZ(dr["SEGMENT"]);
            }
            if (dr.Table.Columns.Contains("IS_BRANCH"))
            {
                is_branch = DataTypesUtilities.BoolNZ(dr["IS_BRANCH"]);
                // Comparing with true sends a null is_branch to the No case as well as a false
                // one.
                if (is_branch == true)
                {
                    branch = "Yes";
                }
                else
                {
                    branch = "No";
                }
            }
            if (dr.Table.Columns.Contains("UPDATED_DT"))
            {
                if (!dr.IsNull("UPDATED_DT"))
                {
                    DateTime updateDate = Convert.ToDateTime(dr["UPDATED_DT"]);
                    strupdated_dt = updateDate.ToString("dd-MMM-yy");
                }
                else
                {
                    // An empty string marks a present but null UPDATED_DT, and null means the
                    // column was absent.
                    strupdated_dt = "";
                }
            }
            if (dr.Table.Columns.Contains("DISPLAY_HIERARCHY"))
            {
                displayHierarchy = DataTypesUtilities.BoolNZ(dr["DISPLAY_HIERARCHY"], false);
            }
        }
    }
}
