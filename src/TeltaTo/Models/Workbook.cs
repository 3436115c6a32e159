/*
 * Describes one workbook row for listing and editing, built from a DataRow whose columns are all
 * optional. Most values go through DataTypesUtilities, but WORKBOOK_ID uses Convert.ToInt32
 * directly. IS_BRANCH is also mirrored as Yes or No text in branch, and UPDATED_DT is kept only as
 * a dd-MMM-yy string.
 */
using TeltaTo.Utilities;
using System;
using System.Data;

namespace TeltaTo.Models
{
    public class Workbook
    {
        /// <summary>
        /// Filled from the column named S.No, dot included; when that column is absent it stays 0.
        /// </summary>
        public int s_no { get; set; }
        /// <summary>
        /// Not read by the DataRow constructor; callers set it themselves.
        /// </summary>
        public string period_id { get; set; }
        public int workbook_id { get; set; }
        public string workbook_num { get; set; }
        public string branch { get; set; }
        public bool is_branch { get; set; }
        public string branch_jur_iso { get; set; }
        public string branch_jur_iso_description { get; set; }
        public string comments { get; set; }
        public string updated_by { get; set; }
        public string strupdated_dt { get; set; }
        public string change_type { get; set; }
        public Workbook()
        {

        }
        public Workbook(DataRow dr)
        {
            if (dr.Table.Columns.Contains("S.No"))
                s_no = DataTypesUtilities.IntNZ(dr["S.No"], 0);
            if (dr.Table.Columns.Contains("WORKBOOK_ID"))
                workbook_id = Convert.ToInt32(dr["WORKBOOK_ID"]);
            if (dr.Table.Columns.Contains("WORKBOOK_NUM"))
                workbook_num = DataTypesUtilities.StringNZ(dr["WORKBOOK_NUM"]);
            if (dr.Table.Columns.Contains("IS_BRANCH"))
            {
                is_branch = DataTypesUtilities.BoolNZ(dr["IS_BRANCH"], false);
                // Because is_branch is a plain bool, branch is Yes or No once IS_BRANCH exists;
                // without that column, branch stays null.
                if (is_branch)
                {
                    branch = "Yes";
                }
                else
                {
                    branch = "No";
                }
            }
            if (dr.Table.Columns.Contains("BRANCH_JUR_ISO"))
                branch_jur_iso = DataTypesUtilities.StringNZ(dr["BRANCH_JUR_ISO"]);
            // The COUNTRY column fills branch_jur_iso_description.
            if (dr.Table.Columns.Contains("COUNTRY"))
                branch_jur_iso_description = DataTypesUtilities.StringNZ(dr["COUNTRY"]);
            if (dr.Table.Columns.Contains("COMMENTS"))
                comments = DataTypesUtilities.StringNZ(dr["COMMENTS"]);
            if (dr.Table.Columns.Contains("UPDATED_BY"))
                updated_by = DataTypesUtilities.StringNZ(dr["UPDATED_BY"]);
            if (dr.Table.Columns.Contains("UPDATED_DT"))
            {
                if (!dr.IsNull("UPDATED_DT"))
                {
                    DateTime dateup = Convert.ToDateTime(dr["UPDATED_DT"]);
                    strupdated_dt = dateup.ToString("dd-MMM-yy");
                }
                else
                {
                    // An empty string marks a present but null UPDATED_DT, and null means the
                    // column was absent.
                    strupdated_dt = "";
                }
            }
            if (dr.Table.Columns.Contains("CHANGE_TYPE"))
            {
                change_type = DataTypesUtilities.StringNZ(dr["CHANGE_TYPE"]);
            }
        }
    }
}
