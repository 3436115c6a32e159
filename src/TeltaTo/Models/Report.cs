/*
 * Collects legal entities, HFM units and change logs for one report. The constructor creates all
 * three lists empty, and each Add method appends in call order, accepting duplicates and null.
 */
using System.Collections.Generic;

namespace TeltaTo.Models
{
    public class Report
    {
        public List<LegalEntity> legalentities { get; set; }
        public List<HFMUnit> hfms { get; set; }
        public List<ChangeLog> changelogs { get; set; }

        public Report()
        {
            legalentities = new List<LegalEntity>();
            hfms = new List<HFMUnit>();
            changelogs = new List<ChangeLog>();
        }

        public void AddLE(LegalEntity LE)
        {
            legalentities.Add(LE);
        }
        public void AddHFM(HFMUnit HFM)
        {
            hfms.Add(HFM);
        }

        public void AddChangeLog(ChangeLog ChangeLog)
        {
            changelogs.Add(ChangeLog);
        }
    }
}
