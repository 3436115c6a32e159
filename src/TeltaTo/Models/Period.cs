/*
 * Period code, description and current flag read from a DataRow. CODE and PERIOD_CODE both feed
 * code, and PERIOD_CODE wins when both exist because it is read second. DESCRIPTION is read
 * without a guard and must be present.
 */
using TeltaTo.Utilities;
using System.Data;

namespace TeltaTo.Models
{
    public class Period
    {
        public string code { get; set; }
        public string description { get; set; }
        public bool? is_current { get; set; }

        public Period()
        {

        }

        public Period(DataRow dr)
        {
            if (dr.Table.Columns.Contains("CODE"))
            {
                code = DataTypesUtilities.StringNZ(dr["CODE"]);
            }
            if (dr.Table.Columns.Contains("PERIOD_CODE"))
            {
                code = DataTypesUtilities.StringNZ(dr["PERIOD_CODE"]);
            }
            description = DataTypesUtilities.StringNZ(dr["DESCRIPTION"]);
            if (dr.Table.Columns.Contains("ISCURRENT"))
            {
                is_current = DataTypesUtilities.BoolNZ(dr["ISCURRENT"]);
            }
        }
    }
}
