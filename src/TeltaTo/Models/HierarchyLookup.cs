/*
 * Holds the LookupLE and LookupLEJurisdiction lists for hierarchy lookups. Both are created empty,
 * so AddLE and AddLEJuris can append at once, with no duplicate check.
 */
using System.Collections.Generic;

namespace TeltaTo.Models
{
    public class HierarchyLookup
    {
        public List<LookupLE> legalentities { get; set; }
        public List<LookupLEJurisdiction> jurisdictions { get; set; }
        public HierarchyLookup()
        {
            this.legalentities = new List<LookupLE>();
            this.jurisdictions = new List<LookupLEJurisdiction>();
        }

        public void AddLE(LookupLE LE)
        {
            legalentities.Add(LE);
        }

        public void AddLEJuris(LookupLEJurisdiction LEJuris)
        {
            jurisdictions.Add(LEJuris);
        }
    }
}
