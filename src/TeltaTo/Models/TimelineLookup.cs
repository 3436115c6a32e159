/*
 * Holds the LookupLE, LookupHFM and Period lists for a timeline lookup. Each starts empty, and
 * AddLE, AddHFM and AddPeriod append one item in call order, keeping duplicates and nulls as
 * given.
 */
using System.Collections.Generic;

namespace TeltaTo.Models
{
    public class TimelineLookup
    {
        public List<LookupLE> legalentities { get; set; }
        public List<LookupHFM> hfms { get; set; }
        public List<Period> periods { get; set; }

        public TimelineLookup()
        {
            this.legalentities = new List<LookupLE>();
            this.hfms = new List<LookupHFM>();
            this.periods = new List<Period>();
        }

        public void AddLE(LookupLE LE)
        {
            legalentities.Add(LE);
        }

        public void AddHFM(LookupHFM hfm)
        {
            hfms.Add(hfm);
        }

        public void AddPeriod(Period period)
        {
            periods.Add(period);
        }

    }
}
