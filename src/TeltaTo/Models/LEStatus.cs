/*
 * Lookup pair of status code and description read from a DataRow; both LE_STATUS_CODE and
 * DESCRIPTION must exist in the row's table or the indexer throws ArgumentException.
 */
using TeltaTo.Utilities;
using System.Data;

namespace TeltaTo.Models
{
    public class LEStatus
    {
        public string le_status_code { get; set; }
        public string description { get; set; }

        public LEStatus()
        {
        }

        public LEStatus(DataRow dr)
        {
            le_status_code = DataTypesUtilities.StringNZ(dr["LE_STATUS_CODE"]);
            description = DataTypesUtilities.StringNZ(dr["DESCRIPTION"]);
        }
    }
}
