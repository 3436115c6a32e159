/*
 * Maps a workbook row linked to an HFM unit into a flat record, reading only the columns that the
 * row's table actually has. Dates are reduced to "dd-MMM-yy" strings: a present but null value
 * gives an empty string, and a missing column leaves null. Instances are attached to the lists of
 * HFMUnit or LEHFM through their AddWorkbook methods.
 */
using TeltaTo.Utilities;
using System;
using System.Data;
using System.Linq;
using System.Web;

namespace TeltaTo.Models
{
    public class HFMWorkbook
    {
        public int hfm_id { get; set; }
        public int workbook_id { get; set; }
        public string workbook_num { get; set; }
        /// <summary>
        /// Stays null when the IS_BRANCH column is absent; otherwise the constructor assigns it
        /// from BoolNZ.
        /// </summary>
        public bool? branch { get; set; }
        public string branch_jur_iso { get; set; }
        public string period_id { get; set; }
        /// <summary>
        /// This is never filled from a row, so it stays DateTime.MinValue unless it is set by hand.
        /// </summary>
        public DateTime effective_dt { get; set; }
        public string streffective_dt { get; set; }
        public string comments { get; set; }
        public string updated_by { get; set; }
        /// <summary>
        /// This is non-nullable, so a null or missing UPDATED_DT leaves it at DateTime.MinValue
        /// while strupdated_dt is empty or null.
        /// </summary>
        public DateTime updated_dt { get; set; }
        public string strupdated_dt { get; set; }
        public string change_type { get; set; }

        public HFMWorkbook()
        {
        }

        /// <summary>
        /// Every read is guarded by Columns.Contains, so this one constructor serves queries that
        /// return different column sets.
        /// </summary>
        public HFMWorkbook(DataRow dr)
        {
            if (dr.Table.Columns.Contains("HFM_ID"))
            {
                this.hfm_id = DataTypesUtilities.IntNZ(dr["HFM_ID"], 0);
            }

            if (dr.Table.Columns.Contains("WORKBOOK_ID"))
            {
                this.workbook_id = DataTypesUtilities.IntNZ(dr["WORKBOOK_ID"], 0);
            }

            if (dr.Table.Columns.Contains("PERIOD_ID"))
            {
                this.period_id = DataTypesUtilities.StringNZ(dr["PERIOD_ID"]);
            }

            if (dr.Table.Columns.Contains("WORKBOOK_NUM"))
            {
                this.workbook_num = DataTypesUtilities.StringNZ(dr["WORKBOOK_NUM"]);
            }

            if (dr.Table.Columns.Contains("IS_BRANCH"))
            {
                this.branch = DataTypesUtilities.BoolNZ(dr["IS_BRANCH"]);
            }

            if (dr.Table.Columns.Contains("BRANCH_JUR_ISO"))
            {
                this.branch_jur_iso = DataTypesUtilities.StringNZ(dr["BRANCH_JUR_ISO"]);
            }

            if (dr.Table.Columns.Contains("COMMENTS"))
            {
                this.comments = DataTypesUtilities.StringNZ(dr["COMMENTS"]);
            }


            if (dr.Table.Columns.Contains("EFFECTIVE_DT"))
            {
                if (dr.IsNull("EFFECTIVE_DT") == false)
                {
                    DateTime dt_eff = Convert.ToDateTime(dr["EFFECTIVE_DT"]);

                    this.streffective_dt = dt_eff.ToString("dd-MMM-yy");
                }
                else
                    this.streffective_dt = "";
            }

            if (dr.Table.Columns.Contains("UPDATED_BY"))
            {
                this.updated_by = DataTypesUtilities.StringNZ(dr["UPDATED_BY"]);
            }


            // Unlike the effective date, the parsed update date is both stored in updated_dt and
            // formatted.
            if (dr.Table.Columns.Contains("UPDATED_DT"))
            {
                if (dr.IsNull("UPDATED_DT") == false)
                {
                    DateTime dt_updt = Convert.ToDateTime(dr["UPDATED_DT"]);
                    this.updated_dt = dt_updt;
                    this.strupdated_dt = dt_updt.ToString("dd-MMM-yy");
                }
                else
                    this.strupdated_dt = "";
            }

            if (dr.Table.Columns.Contains("CHANGE_TYPE"))
            {
                this.change_type = DataTypesUtilities.StringNZ(dr["CHANGE_TYPE"]);
            }
        }
    }
}
