/*
 * Maps a row's GAAP_TYPE_CODE and DESCRIPTION columns to a code and description pair, reading both
 * through the StringNZ helper.
 */
using TeltaTo.Utilities;
using System.Data;

namespace TeltaTo.Models
{
    public class GAAPType
    {
        public string gaap_type_code { get; set; }
        public string description { get; set; }
        public GAAPType()
        {

        }

        /// <summary>
        /// Both columns must exist in the row's table, because the DataRow indexer throws
        /// ArgumentException for an unknown column name.
        /// </summary>
        public GAAPType(DataRow dr)
        {
            this.gaap_type_code = DataTypesUtilities.StringNZ(dr["GAAP_TYPE_CODE"]);
            this.description = DataTypesUtilities.StringNZ(dr["DESCRIPTION"]);
        }
    }
}
