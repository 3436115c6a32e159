/*
 * Holds seven lookup lists for a dashboard, and the constructor creates each one empty so the Add
 * methods can append straight away. Callers fill it through the Add methods or by setting a list
 * property directly. Nothing here sorts, filters or removes duplicates, so each list keeps
 * insertion order and any repeats.
 */
using System;
using System.Collections.Generic;

namespace TeltaTo.Models
{
    public class DashboardLookup
    {
        public List<LEStatus> lestatuses { get; set; }
        public List<LEType> letypes { get; set; }
        public List<GAAPType> gaaptypes { get; set; }
        public List<Jurisdiction> jurisdictions { get; set; }
        public List<Segment> segments { get; set; }
        public List<LookupHFM> lookuphfms { get; set; }
        public List<LookupWorkbook> lookupworkbooks { get; set; }

        /// <summary>
        /// Every list starts empty rather than null, so a caller or serializer sees an empty
        /// collection for any list that got no items.
        /// </summary>
        public DashboardLookup()
        {
            this.lestatuses = new List<LEStatus>();
            this.letypes = new List<LEType>();
            this.gaaptypes = new List<GAAPType>();
            this.jurisdictions = new List<Jurisdiction>();
            this.segments = new List<Segment>();
            this.lookuphfms = new List<LookupHFM>();
            this.lookupworkbooks = new List<LookupWorkbook>();
        }

        /// <summary>
        /// Each Add method appends to whatever list the property holds at that moment; if a caller
        /// has set that property to null, the call throws NullReferenceException.
        /// </summary>
        public void AddLEStatus(LEStatus Status)
        {
            lestatuses.Add(Status);
        }

        public void AddLETypes(LEType Type)
        {
            letypes.Add(Type);
        }

        public void AddGaapType(GAAPType GaapType)
        {
            gaaptypes.Add(GaapType);
        }

        public void AddJurisdiction(Jurisdiction Jurisdiction)
        {
            jurisdictions.Add(Jurisdiction);
        }

        public void AddSegment(Segment Segment)
        {
            segments.Add(Segment);
        }

        public void AddLookupHFM(LookupHFM hfms)
        {
            lookuphfms.Add(hfms);
        }

        public void AddLookupWorkbook(LookupWorkbook wkbks)
        {
            lookupworkbooks.Add(wkbks);
        }

    }
}
