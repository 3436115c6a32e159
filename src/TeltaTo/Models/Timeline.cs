/*
 * Groups legal entities and HFM units for a timeline. Both lists start empty, and AddLE and AddHFM
 * append in call order, accepting duplicates and null.
 */
using System.Collections.Generic;

namespace TeltaTo.Models
{
    public class Timeline
    {
        public List<LegalEntity> legalentities { get; set; }
        public List<HFMUnit> hfms { get; set; }

        public Timeline()
        {
            legalentities = new List<LegalEntity>();
            hfms = new List<HFMUnit>();
        }

        public void AddLE(LegalEntity LE)
        {
            legalentities.Add(LE);
        }
        public void AddHFM(HFMUnit hfm)
        {
            hfms.Add(hfm);
        }
    }
}
