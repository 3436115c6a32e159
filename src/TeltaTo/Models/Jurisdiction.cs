/*
 * Maps a row's COUNTRY_CODE and DESCRIPTION columns to a jurisdiction code and label through
 * StringNZ; both columns must exist, because the DataRow indexer throws on an unknown name.
 */
using TeltaTo.Utilities;
using System.Data;

namespace TeltaTo.Models
{
    public class Jurisdiction
    {
        public string country_code { get; set; }
        public string description { get; set; }

        public Jurisdiction()
        {

        }

        public Jurisdiction(DataRow dr)
        {
            this.country_code = DataTypesUtilities.StringNZ(dr["COUNTRY_CODE"]);
            this.description = DataTypesUtilities.StringNZ(dr["DESCRIPTION"]);
        }
    }
}
