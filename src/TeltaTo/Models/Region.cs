/*
 * Region code and name pair read from a DataRow that must have REGION_CODE and REGION_NAME
 * columns, or the indexer throws ArgumentException.
 */
using TeltaTo.Utilities;
using System.Data;

namespace TeltaTo.Models
{
    public class Region
    {
        public string region_code { get; set; }
        public string region_name { get; set; }

        public Region()
        {

        }

        public Region(DataRow dr)
        {
            region_code = DataTypesUtilities.StringNZ(dr["REGION_CODE"]);
            region_name = DataTypesUtilities.StringNZ(dr["REGION_NAME"]);
        }
    }
}
