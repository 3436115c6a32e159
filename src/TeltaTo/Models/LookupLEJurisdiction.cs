/*
 * Pairs an LE_ID, kept as a string, with its JURISDICTION code; both are read through StringNZ
 * from columns that must exist in the row.
 */
using TeltaTo.Utilities;
using System.Data;

namespace TeltaTo.Models
{
    public class LookupLEJurisdiction
    {
        public string LE_ID { get; set; }
        public string Jurisdiction { get; set; }
        public LookupLEJurisdiction()
        {

        }

        public LookupLEJurisdiction(DataRow dr)
        {
            this.LE_ID = DataTypesUtilities.StringNZ(dr["LE_ID"]);
            this.Jurisdiction = DataTypesUtilities.StringNZ(dr["JURISDICTION"]);
        }
    }
}
