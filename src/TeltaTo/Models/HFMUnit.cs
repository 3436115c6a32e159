/*
 * Builds one display record from a DataRow whose column set can differ from query to query. Each
 * column is checked with Columns.Contains before it is read, so a missing column leaves its
 * property at the default (null, 0 or false) instead of throwing. Dates are kept as "dd-MMM-yy"
 * strings. The HFM_-prefixed update columns are read after the plain ones, so they win when a row
 * has both. Workbooks are attached afterwards through AddWorkbook, which relies on the list that
 * both constructors create.
 */
using TeltaTo.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace TeltaTo.Models
{
    public class HFMUnit
    {
        /// <summary>
        /// The row constructor does not set this, so it stays 0 unless a caller assigns it.
        /// </summary>
        public int s_no { get; set; }
        public int hfm_id { get; set; }
        public string period_id { get; set; }
        public string hfm_label { get; set; }
        public string segment { get; set; }
        public string country { get; set; }
        public string bu_comments { get; set; }
        public string jurisdiction { get; set; }
        public string erp { get; set; }
        /// <summary>
        /// Neither constructor sets this; only its string form, streffective_dt, is filled from the
        /// row.
        /// </summary>
        public DateTime? effective_dt { get; set; }
        public string updated_by { get; set; }
        public string strupdated_dt { get; set; }
        public string currency { get; set; }
        public string country_code { get; set; }
        public string region_name { get; set; }
        public string finance_contact { get; set; }
        public string Regional_Tax_Manager { get; set; }
        /// <summary>
        /// The four HFM date properties also stay null after row construction, and their str
        /// counterparts hold the formatted values.
        /// </summary>
        public DateTime? hfm_acquisition_dt { get; set; }
        public DateTime? hfm_disposition_dt { get; set; }
        public DateTime? hfm_merge_dt { get; set; }
        public DateTime? hfm_incorporated_dt { get; set; }
        /// <summary>
        /// Set from UPDATED_DT or HFM_UPDATED_DT when the value is non-null; otherwise it stays
        /// null.
        /// </summary>
        public DateTime? updated_date { get; set; }
        public string streffective_dt { get; set; }
        public string strhfm_acquisition_dt { get; set; }
        public string strhfm_disposition_dt { get; set; }
        public string strhfm_merge_dt { get; set; }
        public string strhfm_incorporated_dt { get; set; }

        public bool displayHierarchy { get; set; }
        public string change_type { get; set; }

        /// <summary>
        /// Neither constructor sets this, so it is null until a caller assigns it.
        /// </summary>
        public LEHFM lehfm { get; set; }

        public List<HFMWorkbook> hfmworkbook { get; set; }

        /// <summary>
        /// Creates the workbook list so AddWorkbook works on a unit built without a row.
        /// </summary>
        public HFMUnit()
        {
            this.hfmworkbook = new List<HFMWorkbook>();
        }

        public HFMUnit(DataRow dr)
        {
            if (dr.Table.Columns.Contains("PERIOD_ID"))
            {
                this.period_id = DataTypesUtilities.StringNZ(dr["PERIOD_ID"]);
            }

            if (dr.Table.Columns.Contains("HFM_ID"))
            {
                // When the HFM_ID column is missing, hfm_id also stays at 0.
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


            if (dr.Table.Columns.Contains("CURRENCY"))
            {
                this.currency = DataTypesUtilities.StringNZ(dr["CURRENCY"]);
            }

            if (dr.Table.Columns.Contains("COUNTRY"))
            {
                this.country = DataTypesUtilities.StringNZ(dr["COUNTRY"]);
            }

            if (dr.Table.Columns.Contains("REGION_NAME"))
            {
                this.region_name = DataTypesUtilities.StringNZ(dr["REGION_NAME"]);
            }

            if (dr.Table.Columns.Contains("BU_COMMENTS"))
            {
                this.bu_comments = DataTypesUtilities.StringNZ(dr["BU_COMMENTS"]);
            }


            if (dr.Table.Columns.Contains("JURISDICTION"))
            {
                this.jurisdiction = DataTypesUtilities.StringNZ(dr["JURISDICTION"]);
            }

            // A column that is present but null gives an empty string, while a missing column
            // leaves the string null, so callers can tell the two cases apart.
            if (dr.Table.Columns.Contains("EFFECTIVE_DT"))
            {
                if (dr.IsNull("EFFECTIVE_DT") == false)
                {
                    DateTime effDate = Convert.ToDateTime(dr["EFFECTIVE_DT"]);
                    // "dd-MMM-yy" gives a two-digit day, the current culture's abbreviated month
                    // name and a two-digit year, joined by hyphens; the parsed DateTime itself is
                    // not kept.
                    this.streffective_dt = effDate.ToString("dd-MMM-yy");
                }
                else
                    this.streffective_dt = "";
            }


            // The same rule applies to each HFM date column below: a null value gives an empty
            // string and a missing column gives null.
            if (dr.Table.Columns.Contains("HFM_ACQUISITION_DT"))
            {
                if (dr.IsNull("HFM_ACQUISITION_DT") == false)
                {
                    DateTime acqDate = Convert.ToDateTime(dr["HFM_ACQUISITION_DT"]);
                    this.strhfm_acquisition_dt = acqDate.ToString("dd-MMM-yy");                   
                }
                else
                    this.strhfm_acquisition_dt = "";
            }

            if (dr.Table.Columns.Contains("HFM_DISPOSITION_DT"))
            {
                if (dr.IsNull("HFM_DISPOSITION_DT") == false)
                {
                    DateTime dispDate = Convert.ToDateTime(dr["HFM_DISPOSITION_DT"]);
                    this.strhfm_disposition_dt = dispDate.ToString("dd-MMM-yy");                   
                }
                else
                    this.strhfm_disposition_dt = "";
            }

            if (dr.Table.Columns.Contains("HFM_MERGE_DT"))
            {
                if (dr.IsNull("HFM_MERGE_DT") == false)
                {
                    DateTime mergeDate = Convert.ToDateTime(dr["HFM_MERGE_DT"]);
                    this.strhfm_merge_dt = mergeDate.ToString("dd-MMM-yy");                 
                }
                else
                    this.strhfm_merge_dt = "";
            }

            if (dr.Table.Columns.Contains("HFM_INCORPORATED_DT"))
            {
                if (dr.IsNull("HFM_INCORPORATED_DT") == false)
                {
                    DateTime incDate = Convert.ToDateTime(dr["HFM_INCORPORATED_DT"]);
                    this.strhfm_incorporated_dt = incDate.ToString("dd-MMM-yy");
                }
                else
                    this.strhfm_incorporated_dt = "";
            }

            // UPDATED_BY is read first so that HFM_UPDATED_BY, read further down, replaces it when
            // both columns are present.
            if (dr.Table.Columns.Contains("UPDATED_BY"))
            {
                this.updated_by = DataTypesUtilities.StringNZ(dr["UPDATED_BY"]);
            }

            // Here a null value clears only strupdated_dt, and updated_date keeps its current
            // value, which is still null at this point.
            if (dr.Table.Columns.Contains("UPDATED_DT"))
            {
                if (dr.IsNull("UPDATED_DT") == false)
                {
                    DateTime updateDate = Convert.ToDateTime(dr["UPDATED_DT"]);
                    this.updated_date = updateDate;
                    this.strupdated_dt = updateDate.ToString("dd-MMM-yy");
                }
                else
                    this.strupdated_dt = "";
            }

            // These HFM_ columns are read after the plain update columns, so their values replace
            // the earlier ones whenever both sets exist in the row.
            if (dr.Table.Columns.Contains("HFM_UPDATED_BY"))
            {
                this.updated_by = DataTypesUtilities.StringNZ(dr["HFM_UPDATED_BY"]);
            }

            if (dr.Table.Columns.Contains("HFM_UPDATED_DT"))
            {
                if (dr.IsNull("HFM_UPDATED_DT") == false)
                {
                    DateTime updateDate = Convert.ToDateTime(dr["HFM_UPDATED_DT"]);
                    this.updated_date = updateDate;
                    this.strupdated_dt = updateDate.ToString("dd-MMM-yy");
                }
                else
                    this.strupdated_dt = "";
            }

            if (dr.Table.Columns.Contains("DISPLAY_HIERARCHY"))
            {
                // False is passed as the fallback here, and a missing column also leaves
                // displayHierarchy false.
                this.displayHierarchy = DataTypesUtilities.BoolNZ(dr["DISPLAY_HIERARCHY"],false);
            }

            if (dr.Table.Columns.Contains("FINANCE_CONTACT"))
            {
                this.finance_contact = DataTypesUtilities.StringNZ(dr["FINANCE_CONTACT"]);
            }

            if (dr.Table.Columns.Contains("REGIONAL_TAX_MGR"))
            {
                // The REGIONAL_TAX_MGR column fills the differently named Regional_Tax_Manager
                // property.
                this.Regional_Tax_Manager = DataTypesUtilities.StringNZ(dr["REGIONAL_TAX_MGR"]);
            }

            if (dr.Table.Columns.Contains("CHANGE_TYPE"))
            {
                this.change_type = DataTypesUtilities.StringNZ(dr["CHANGE_TYPE"]);
            }

            // Created last, so the row constructor, like the parameterless one, never leaves the
            // list null for AddWorkbook.
            this.hfmworkbook = new List<HFMWorkbook>();
        }

        /// <summary>
        /// Appends in call order; nothing here checks that the workbook's hfm_id matches this unit,
        /// so the caller decides which workbooks belong to it.
        /// </summary>
        public void AddWorkbook(HFMWorkbook HFMWorkbook)
        {
            hfmworkbook.Add(HFMWorkbook);
        }
    }
}
