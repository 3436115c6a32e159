/*
 * Segment code and description pair read from a DataRow; SEGMENT_CODE and DESCRIPTION must both
 * exist or the indexer throws ArgumentException.
 */
using TeltaTo.Utilities;
using System.Data;

namespace TeltaTo.Models
{
    public class Segment
    {
        public string segment_code { get; set; }
        public string description { get; set; }

        public Segment()
        {

        }

        public Segment(DataRow dr)
        {
            segment_code = DataTypesUtilities.StringNZ(dr["SEGMENT_CODE"]);
            description = DataTypesUtilities.StringNZ(dr["DESCRIPTION"]);
        }
    }
}
