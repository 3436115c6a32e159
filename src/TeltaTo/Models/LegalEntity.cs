/*
 * Carries one legal entity's details, address and key dates, along with its attached ownership,
 * HFM and dynamic-field records. The DataRow constructor reads the flat columns, and callers then
 * attach child records one at a time through AddOwnership, AddLeHfm and AddDynamicField. For that
 * reason both constructors create the two lists before any Add call can run. Dates are stored as
 * dd-MMM-yy display strings: a present but null column gives an empty string, while an absent
 * column leaves null. Integer ids stay 0 and flags stay false when their columns are missing.
 */
using TeltaTo.Utilities;
using System;
using System.Collections.Generic;
using System.Data;

namespace TeltaTo.Models
{
    public class LegalEntity
    {
        public string period_id { get; set; }
        /// <summary>
        /// The 0 passed to IntNZ matches the int default that le_id keeps when LE_ID is absent.
        /// </summary>
        public int le_id { get; set; }
        public int address_id { get; set; }
        public string le_name { get; set; }
        public string le_status { get; set; }
        public string comments { get; set; }
        public string updated_by { get; set; }
        public string strupdated_dt { get; set; }
        public string gaap_type { get; set; }
        public string le_type { get; set; }
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string country_id { get; set; }
        public string region_name { get; set; }
        public string country_code { get; set; }
        public string finance_contact { get; set; }
        public string regional_tax_manager { get; set; }
        /// <summary>
        /// Assigned only by callers; code that compares dates must not expect the DataRow
        /// constructor to fill this property.
        /// </summary>
        public DateTime? acquisition_dt { get; set; }
        public DateTime? disposition_dt { get; set; }
        public DateTime? merge_dt { get; set; }
        public DateTime? incorporated_dt { get; set; }
        public DateTime? liquidated_dt { get; set; }
        public DateTime? updated_dt { get; set; }
        /// <summary>
        /// Empty when ACQUISITION_DT is present but null, and null when the column is absent; the
        /// other str date strings here follow the same rule.
        /// </summary>
        public string stracquisition_dt { get; set; }
        public string strdisposition_dt { get; set; }
        public string strmerge_dt { get; set; }
        public string strincorporated_dt { get; set; }
        public string strliquidated_dt { get; set; }
        public string jurisdiction { get; set; }
        public string change_type { get; set; }
        /// <summary>
        /// Read from its own ADDRESS column; the constructor does not build it from address1,
        /// address2, city, state or zip.
        /// </summary>
        public string address { get; set; }
        public bool displayHierarchy { get; set; }
        public string le_color { get; set; }
        /// <summary>
        /// Left null when the HFMs_in_LE column is absent.
        /// </summary>
        public int? hfmsinle { get; set; }
        /// <summary>
        /// Never null after either constructor, so AddOwnership can append straight away. Setting
        /// it to null through the setter would make AddOwnership throw NullReferenceException.
        /// </summary>
        public List<LEOwnership> ownership { get; set; }
        /// <summary>
        /// Filled by AddLeHfm; like ownership, it starts empty from both constructors.
        /// </summary>
        public List<LEHFM> lehfm { get; set; }
        /// <summary>
        /// Null until AddDynamicField is called, because neither constructor creates one.
        /// </summary>
        public QualeVik.Models.DynamicField dynamicField { get; set; }
        public string miscellaneous { get; set; }
        public LegalEntity()
        {
            // Creating the lists here lets the Add methods append without a null check on an
            // object built with this constructor.
            ownership = new List<LEOwnership>();
            lehfm = new List<LEHFM>();
        }

        /// <summary>
        /// Each column is optional, and a missing one leaves the property at its default.
        /// </summary>
        public LegalEntity(DataRow dr)
        {
            // DataColumnCollection lookups fall back to a case-insensitive match, so the
            // mixed-case Period_ID also finds a PERIOD_ID column.
            if (dr.Table.Columns.Contains("Period_ID"))
            {
                period_id = DataTypesUtilities.StringNZ(dr["Period_ID"]);
            }
            if (dr.Table.Columns.Contains("LE_ID"))
            {
                le_id = DataTypesUtilities.IntNZ(dr["LE_ID"], 0);
            }
            if (dr.Table.Columns.Contains("LE_NAME"))
            {
                le_name = DataTypesUtilities.StringNZ(dr["LE_NAME"]);
            }
            if (dr.Table.Columns.Contains("LE_STATUS"))
            {
                le_status = DataTypesUtilities.StringNZ(dr["LE_STATUS"]);
            }
            if (dr.Table.Columns.Contains("LE_COLOR"))
            {
                le_color = DataTypesUtilities.StringNZ(dr["LE_COLOR"]);
            }
            if (dr.Table.Columns.Contains("COMMENTS"))
            {
                comments = DataTypesUtilities.StringNZ(dr["COMMENTS"]);
            }
            if (dr.Table.Columns.Contains("GAAP_TYPE"))
            {
                gaap_type = DataTypesUtilities.StringNZ(dr["GAAP_TYPE"]);
            }
            if (dr.Table.Columns.Contains("LE_TYPE"))
            {
                le_type = DataTypesUtilities.StringNZ(dr["LE_TYPE"]);
            }
            if (dr.Table.Columns.Contains("ADDRESS_ID"))
            {
                // As with le_id, the 0 given to IntNZ matches the default that address_id keeps
                // when ADDRESS_ID is absent.
                address_id = DataTypesUtilities.IntNZ(dr["ADDRESS_ID"], 0);
            }
            if (dr.Table.Columns.Contains("ADDRESS1"))
            {
                address1 = DataTypesUtilities.StringNZ(dr["ADDRESS1"]);
            }
            if (dr.Table.Columns.Contains("ADDRESS2"))
            {
                address2 = DataTypesUtilities.StringNZ(dr["ADDRESS2"]);
            }
            if (dr.Table.Columns.Contains("CITY"))
            {
                city = DataTypesUtilities.StringNZ(dr["CITY"]);
            }
            if (dr.Table.Columns.Contains("STATE"))
            {
                state = DataTypesUtilities.StringNZ(dr["STATE"]);
            }
            if (dr.Table.Columns.Contains("ZIP"))
            {
                zip = DataTypesUtilities.StringNZ(dr["ZIP"]);
            }
            if (dr.Table.Columns.Contains("COUNTRY_ID"))
            {
                country_id = DataTypesUtilities.StringNZ(dr["COUNTRY_ID"]);
            }
            if (dr.Table.Columns.Contains("REGION_NAME"))
            {
                region_name = DataTypesUtilities.StringNZ(dr["REGION_NAME"]);
            }
            if (dr.Table.Columns.Contains("FINANCE_CONTACT"))
            {
                finance_contact = DataTypesUtilities.StringNZ(dr["FINANCE_CONTACT"]);
            }
            if (dr.Table.Columns.Contains("REGIONAL_TAX_MGR"))
            {
                regional_tax_manager = DataTypesUtilities.StringNZ(dr["REGIONAL_TAX_MGR"]);
            }
            if (dr.Table.Columns.Contains("COUNTRY_CODE"))
            {
                country_code = DataTypesUtilities.StringNZ(dr["COUNTRY_CODE"]);
            }
            if (dr.Table.Columns.Contains("JURISDICTION"))
            {
                jurisdiction = DataTypesUtilities.StringNZ(dr["JURISDICTION"]);
            }
            if (dr.Table.Columns.Contains("HFMs_in_LE"))
            {
                hfmsinle = DataTypesUtilities.IntNZ(dr["HFMs_in_LE"], 0);
            }
            if (dr.Table.Columns.Contains("UPDATED_BY"))
            {
                updated_by = DataTypesUtilities.StringNZ(dr["UPDATED_BY"]);
            }
            // This is the only date copied into its DateTime? property as well as the display
            // string.
            if (dr.Table.Columns.Contains("UPDATED_DT"))
            {
                // IsNull guards Convert.ToDateTime, which throws InvalidCastException on DBNull.
                if (!dr.IsNull("UPDATED_DT"))
                {
                    DateTime dateup = Convert.ToDateTime(dr["UPDATED_DT"]);
                    updated_dt = dateup;
                    // ToString uses the current culture here, so the month abbreviation follows
                    // the thread's culture settings.
                    strupdated_dt = dateup.ToString("dd-MMM-yy");
                }
                else
                {
                    strupdated_dt = "";
                }
            }

            if (dr.Table.Columns.Contains("ACQUISITION_DT"))
            {
                if (!dr.IsNull("ACQUISITION_DT"))
                {
                    DateTime dateAcc = Convert.ToDateTime(dr["ACQUISITION_DT"]);
                    stracquisition_dt = dateAcc.ToString("dd-MMM-yy");
                }
                else
                {
                    // An empty string marks a column that is present but null, in contrast to the
                    // null left when the column is absent.
                    stracquisition_dt = "";
                }
            }
            if (dr.Table.Columns.Contains("DISPOSITION_DT"))
            {
                if (!dr.IsNull("DISPOSITION_DT"))
                {
                    DateTime dispdate = Convert.ToDateTime(dr["DISPOSITION_DT"]);
                    strdisposition_dt = dispdate.ToString("dd-MMM-yy");
                }
                else
                {
                    strdisposition_dt = "";
                }
            }
            if (dr.Table.Columns.Contains("MERGE_DT"))
            {
                if (!dr.IsNull("MERGE_DT"))
                {
                    DateTime merdate = Convert.ToDateTime(dr["MERGE_DT"]);
                    strmerge_dt = merdate.ToString("dd-MMM-yy");
                }
                else
                {
                    strmerge_dt = "";
                }
            }
            if (dr.Table.Columns.Contains("INCORPORATED_DT"))
            {
                if (!dr.IsNull("INCORPORATED_DT"))
                {
                    DateTime incdate = Convert.ToDateTime(dr["INCORPORATED_DT"]);
                    strincorporated_dt = incdate.ToString("dd-MMM-yy");
                }
                else
                {
                    strincorporated_dt = "";
                }
            }
            if (dr.Table.Columns.Contains("LIQUIDATED_DT"))
            {
                if (!dr.IsNull("LIQUIDATED_DT"))
                {
                    DateTime liqdate = Convert.ToDateTime(dr["LIQUIDATED_DT"]);
                    strliquidated_dt = liqdate.ToString("dd-MMM-yy");
                }
                else
                {
                    strliquidated_dt = "";
                }
            }
            if (dr.Table.Columns.Contains("CHANGE_TYPE"))
            {
                change_type = DataTypesUtilities.StringNZ(dr["CHANGE_TYPE"]);
            }
            if (dr.Table.Columns.Contains("ADDRESS"))
            {
                address = DataTypesUtilities.StringNZ(dr["ADDRESS"]);
            }
            if (dr.Table.Columns.Contains("DISPLAY_HIERARCHY"))
            {
                // BoolNZ receives false as its second argument, the same value displayHierarchy
                // keeps when the column is absent.
                displayHierarchy = DataTypesUtilities.BoolNZ(dr["DISPLAY_HIERARCHY"], false);
            }
            // The lists are created here as in the parameterless constructor.
            ownership = new List<LEOwnership>();
            lehfm = new List<LEHFM>();
            if (dr.Table.Columns.Contains("miscellaneous"))
            {
                miscellaneous = DataTypesUtilities.StringNZ(dr["miscellaneous"]);
            }
        }

        /// <summary>
        /// Appends without checking for duplicates, so adding the same LEOwnership twice gives two
        /// entries, kept in insertion order.
        /// </summary>
        public void AddOwnership(LEOwnership Owner)
        {
            ownership.Add(Owner);
        }
        /// <summary>
        /// Appends to lehfm in call order, with no duplicate check.
        /// </summary>
        public void AddLeHfm(LEHFM Lehfm)
        {
            lehfm.Add(Lehfm);
        }
        /// <summary>
        /// Replaces any earlier dynamicField rather than collecting several; passing null clears
        /// it.
        /// </summary>
        public void AddDynamicField(QualeVik.Models.DynamicField dynamicField)
        {
            this.dynamicField = dynamicField;
        }
    }
}
