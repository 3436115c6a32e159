/*
 * Lookup pair of type code and description read from a DataRow; both LE_TYPE_CODE and DESCRIPTION
 * must exist in the row's table or the indexer throws ArgumentException.
 */
using TeltaTo.Utilities;
using System.Data;

namespace TeltaTo.Models
{
    public class LEType
    {
        public string le_type_code { get; set; }
        public string description { get; set; }

        public LEType()
        {

        }

        public LEType(DataRow dr)
        {
            le_type_code = DataTypesUtilities.StringNZ(dr["LE_TYPE_CODE"]);
            description = DataTypesUtilities.StringNZ(dr["DESCRIPTION"]);
        }
    }
}
