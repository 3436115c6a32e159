/*
 * Bundles eight lookup lists into one object: statuses, types, GAAP types, jurisdictions, regions,
 * users, unmapped owners and unmapped HFM entries. The constructor creates every list empty. Each
 * Add method then appends one item in call order, with no duplicate check. The unmapped lists
 * reuse the LookupLE and LookupHFM types that the other lookup classes carry.
 */
using System;
using System.Collections.Generic;
using TeltaTo.Utilities;

namespace TeltaTo.Models
{
    public class LELookup
    {
        public List<LEStatus> statuses { get; set; }
        public List<LEType> types { get; set; }
        public List<GAAPType> gaaptypes { get; set; }
        public List<Jurisdiction> jurisdictions { get; set; }
        public List<Region> regions { get; set; }
        public List<User> users { get; set; }
        /// <summary>
        /// Holds LookupLE items, the same type that HierarchyLookup and TimelineLookup use for
        /// their entity lists.
        /// </summary>
        public List<LookupLE> unmappedowners { get; set; }
        public List<LookupHFM> unmappedhfms { get; set; }


        public LELookup()
        {
            this.statuses = new List<LEStatus>();
            this.types = new List<LEType>();
            this.gaaptypes = new List<GAAPType>();
            this.jurisdictions = new List<Jurisdiction>();
            this.regions = new List<Region>();
            this.users = new List<User>();
            this.unmappedowners = new List<LookupLE>();
            this.unmappedhfms = new List<LookupHFM>();
        }

        public void AddLEStatus(LEStatus Status)
        {
            statuses.Add(Status);
        }

        public void AddLETypes(LEType Type)
        {
            types.Add(Type);
        }

        public void AddLEGaapType(GAAPType GaapType)
        {
            gaaptypes.Add(GaapType);
        }

        public void AddLEJurisdiction(Jurisdiction Jurisdiction)
        {
            jurisdictions.Add(Jurisdiction);
        }

        public void AddLERegion(Region Region)
        {
            regions.Add(Region);
        }

        public void AddLEUser(User User)
        {
            users.Add(User);
        }

        /// <summary>
        /// Appends the owner as given, so repeated calls with the same entity store it twice.
        /// </summary>
        public void AddUnmappedOwner(LookupLE Owner)
        {
            unmappedowners.Add(Owner);
        }

        public void AddUnmappedHFM(LookupHFM Hfm)
        {
            unmappedhfms.Add(Hfm);
        }
    }
}
