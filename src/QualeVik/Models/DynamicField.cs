/*
 * Wraps one configuration text taken from a DataRow's FIELD_NAME column; configJSON stays null
 * when that column is absent or when the parameterless constructor is used.
 */
using TeltaTo.Utilities;
using System;
using System.Data;

namespace QualeVik.Models
{
    public class DynamicField
    {
        public string configJSON { get; set; }
        public DynamicField()
        {

        }

        public DynamicField(DataRow dr)
        {
            if (dr.Table.Columns.Contains("FIELD_NAME"))
            {
                try
                {
                    configJSON = DataTypesUtilities.StringNZ(dr["FIELD_NAME"]);
                }
                catch (Exception)
                {
                    configJSON = DataTypesUtilities.StringNZ(dr["FIELD_NAME"]);
                }
            }
        }
    }
}
