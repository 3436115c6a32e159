/*
 * Id and name pair for a lookup list, both kept as strings; the row must carry LE_ID and LE_Name
 * columns.
 */
using TeltaTo.Utilities;
using System.Data;

namespace TeltaTo.Models
{
    public class LookupLE
    {
        public string LE_ID { get; set; }
        public string LE_Name { get; set; }

        public LookupLE()
        {

        }

        public LookupLE(DataRow dr)
        {
            LE_ID = DataTypesUtilities.StringNZ(dr["LE_ID"]);
            LE_Name = DataTypesUtilities.StringNZ(dr["LE_Name"]);
        }
    }
}
