/*
 * Maps one row of a stored-procedure result into a record of a single field change: the entity
 * context and key, the field name, the old and new values, and who changed it and when. Only the
 * row constructor fills the properties. Each property is set only when its column exists in the
 * row's table, so result sets with fewer columns still load. The update date is kept both as a
 * DateTime and as preformatted text for display.
 */
using System;
using System.Linq;
using System.Data;
using TeltaTo.Repositories;
using TeltaTo.Utilities;
namespace TeltaTo.Models
{
    public class ChangeLog
    {
        public string context_id
        {
            get;
            set;
        }
        /// <summary>
        /// Stays 0 when the KEY_ID column is absent; when present, the value goes through IntNZ
        /// with 0 as its second argument.
        /// </summary>
        public int key_id
        {
            get;
            set;
        }
        public string field_name
        {
            get;
            set;
        }
        public string le_name
        {
            get;
            set;
        }
        /// <summary>
        /// Filled from the HFM_LABEL column, not from a column named after the property.
        /// </summary>
        public string hfm_name
        {
            get;
            set;
        }
        public string period_id
        {
            get;
            set;
        }
        public string old_value
        {
            get;
            set;
        }
        public string new_value
        {
            get;
            set;
        }
        public string updated_by
        {
            get;
            set;
        }
        public DateTime updated_dt
        {
            get;
            set;
        }
        /// <summary>
        /// Null when the table has no UPDATED_DT column, an empty string when the column is present
        /// but null, and otherwise the date formatted as dd-MMM-yy.
        /// </summary>
        public string strupdated_dt
        {
            get;
            set;
        }
        public ChangeLog()
        {
        }
        public ChangeLog(DataRow dr)
        {
            //Check added as c# will ignore nulls if the column is not assigned in the stored proc.
            if (dr.Table.Columns.Contains("PERIOD_ID"))
            {
                period_id = DataTypesUtilities.StringNZ(dr["PERIOD_ID"]);
            }
            if (dr.Table.Columns.Contains("LE_NAME"))
            {
                le_name = DataTypesUtilities.StringNZ(dr["LE_NAME"]);
            }
            if (dr.Table.Columns.Contains("HFM_LABEL"))
            {
                hfm_name = DataTypesUtilities.StringNZ(dr["HFM_LABEL"]);
            }
            if (dr.Table.Columns.Contains("CONTEXT_ID"))
            {
                context_id = DataTypesUtilities.StringNZ(dr["CONTEXT_ID"]);
            }
            if (dr.Table.Columns.Contains("KEY_ID"))
            {
                key_id = DataTypesUtilities.IntNZ(dr["KEY_ID"], 0);
            }
            if (dr.Table.Columns.Contains("FIELD_NAME"))
            {
                field_name = DataTypesUtilities.StringNZ(dr["FIELD_NAME"]);
            }
            if (dr.Table.Columns.Contains("OLD_VALUE"))
            {
                old_value = DataTypesUtilities.StringNZ(dr["OLD_VALUE"]);
            }
            if (dr.Table.Columns.Contains("NEW_VALUE"))
            {
                new_value = DataTypesUtilities.StringNZ(dr["NEW_VALUE"]);
            }
            if (dr.Table.Columns.Contains("UPDATED_BY"))
            {
                updated_by = DataTypesUtilities.StringNZ(dr["UPDATED_BY"]);
            }
            // For example, 5 March 2021 becomes "05-Mar-21" in the current culture.
            if (dr.Table.Columns.Contains("UPDATED_DT"))
            {
                // A null date leaves updated_dt at default(DateTime), which is DateTime.MinValue,
                // and only blanks the text form.
                if (!dr.IsNull("UPDATED_DT"))
                {
                    DateTime dt = Convert.ToDateTime(dr["UPDATED_DT"]);
                    updated_dt = dt;
                    strupdated_dt = dt.ToString("dd-MMM-yy");
                }
                else strupdated_dt = "";
            }
        }
    }
}
