/*
 * Records the link between an LE row and an HFM unit, built from a DataRow whose column set varies
 * by query. Each column is read only when it is present. Where two columns feed the same property,
 * the later read wins: PERIOD_ID over PERIOD_CODE, and LE_UPDATED_BY and LE_UPDATED_DT over the
 * plain update columns. Dates become "dd-MMM-yy" strings, and a null value gives an empty string.
 * Related workbooks are appended afterwards with AddWorkbook.
 */
using TeltaTo.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace TeltaTo.Models
{
    public class LEHFM
    {
        public int le_id { get; set; }
        public int s_no { get; set; }
        public int hfm_id { get; set; }
        public string period_id { get; set; }
        public string le_name { get; set; }
        public string hfm_label { get; set; }
        public string segment { get; set; }
        public string erp { get; set; }
        /// <summary>
        /// Neither constructor sets this; only streffective_dt is filled from the row.
        /// </summary>
        public DateTime? effective_dt { get; set; }
        public string streffective_dt { get; set; }
        public string comments { get; set; }
        public string updated_by { get; set; }
        /// <summary>
        /// This is non-nullable, so it stays DateTime.MinValue when the row has no non-null update
        /// date column.
        /// </summary>
        public DateTime updated_dt { get; set; }
        public string strupdated_dt { get; set; }
        public string change_type { get; set; }
        public List<HFMWorkbook> hfmworkbook { get; set; }

        public LEHFM()
        {
            this.hfmworkbook = new List<HFMWorkbook>();
        }

        public LEHFM(DataRow dr)
        {
            // "S.No" is matched as a literal column name, with the dot included.
            if (dr.Table.Columns.Contains("S.No"))
            {
                this.s_no = DataTypesUtilities.IntNZ(dr["S.No"], 0);
            }

            if (dr.Table.Columns.Contains("LE_ID"))
            {
                this.le_id = DataTypesUtilities.IntNZ(dr["LE_ID"], 0);
            }
            if (dr.Table.Columns.Contains("HFM_ID"))
            {
                this.hfm_id = DataTypesUtilities.IntNZ(dr["HFM_ID"], 0);
            }

            if (dr.Table.Columns.Contains("HFM_LABEL"))
            {
                this.hfm_label = DataTypesUtilities.StringNZ(dr["HFM_LABEL"]);
            }

            if (dr.Table.Columns.Contains("SEGMENT"))
            {
                this.segment = DataTypesUtilities.StringNZ(dr["SEGMENT"]);
            }

            if (dr.Table.Columns.Contains("ERP"))
            {
                this.erp = DataTypesUtilities.StringNZ(dr["ERP"]);
            }



            if (dr.Table.Columns.Contains("UPDATED_BY"))
            {
                this.updated_by = DataTypesUtilities.StringNZ(dr["UPDATED_BY"]);
            }

            // PERIOD_CODE is read first so that PERIOD_ID, if it is also present, replaces it in
            // period_id.
            if (dr.Table.Columns.Contains("PERIOD_CODE"))
            {
                this.period_id = DataTypesUtilities.StringNZ(dr["PERIOD_CODE"]);
            }

            if (dr.Table.Columns.Contains("PERIOD_ID"))
            {
                this.period_id = DataTypesUtilities.StringNZ(dr["PERIOD_ID"]);
            }

            if (dr.Table.Columns.Contains("COMMENTS"))
            {
                this.comments = DataTypesUtilities.StringNZ(dr["COMMENTS"]);
            }

            if (dr.Table.Columns.Contains("LE_NAME"))
            {
                this.le_name = DataTypesUtilities.StringNZ(dr["LE_NAME"]);
            }

            if (dr.Table.Columns.Contains("HFM_LABEL"))
            {
                this.hfm_label = DataTypesUtilities.StringNZ(dr["HFM_LABEL"]);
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

            // These are read after the plain update columns, so LE_UPDATED_BY and LE_UPDATED_DT
            // take precedence when a row has both sets.
            if (dr.Table.Columns.Contains("LE_UPDATED_BY"))
            {
                this.updated_by = DataTypesUtilities.StringNZ(dr["LE_UPDATED_BY"]);
            }


            if (dr.Table.Columns.Contains("LE_UPDATED_DT"))
            {
                if (dr.IsNull("LE_UPDATED_DT") == false)
                {
                    DateTime dt_updt = Convert.ToDateTime(dr["LE_UPDATED_DT"]);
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

            // The list is created here as in the parameterless constructor.
            this.hfmworkbook = new List<HFMWorkbook>();
        }

        /// <summary>
        /// Relies on hfmworkbook having been created by a constructor, and appends without checking
        /// hfm_id or duplicates.
        /// </summary>
        public void AddWorkbook(HFMWorkbook HFMWorkbook)
        {
            hfmworkbook.Add(HFMWorkbook);
        }
    }
}
