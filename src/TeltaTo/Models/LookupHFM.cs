/*
 * Id and label pair for an HFM lookup list, read from HFM_ID and HFM_LABEL; a missing column makes
 * the DataRow indexer throw ArgumentException.
 */
using TeltaTo.Utilities;
using System.Data;

namespace TeltaTo.Models
{
    public class LookupHFM
    {
        public string hfm_id { get; set; }
        public string hfm_label { get; set; }

        public LookupHFM()
        {

        }

        public LookupHFM(DataRow dr)
        {
            hfm_id = DataTypesUtilities.StringNZ(dr["HFM_ID"]);
            hfm_label = DataTypesUtilities.StringNZ(dr["HFM_LABEL"]);
        }
    }
}
