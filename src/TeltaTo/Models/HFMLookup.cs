/*
 * Gathers segment, jurisdiction, user, region and workbook lists into one lookup object. The
 * constructor creates all five lists empty. Each Add method then appends one item to its list in
 * call order, with no check for duplicates.
 */
using System.Collections.Generic;
using TeltaTo.Utilities;

namespace TeltaTo.Models
{
    public class HFMLookup
    {
        public List<Segment> segments { get; set; }
        public List<Jurisdiction> jurisdictions { get; set; }
        public List<User> users { get; set; }
        public List<Region> regions { get; set; }
        public List<LookupWorkbook> workbooks { get; set; }


        public HFMLookup()
        {
            this.segments = new List<Segment>();
            this.jurisdictions = new List<Jurisdiction>();
            this.regions = new List<Region>();
            this.users = new List<User>();
            this.workbooks = new List<LookupWorkbook>();

        }

        /// <summary>
        /// Appends the item as given, so a null item is stored as well.
        /// </summary>
        public void AddSegment(Segment Segment)
        {
            segments.Add(Segment);
        }

        public void AddJurisdiction(Jurisdiction Jurisdiction)
        {
            jurisdictions.Add(Jurisdiction);
        }

        public void AddRegion(Region Region)
        {
            regions.Add(Region);
        }

        public void AddUser(User User)
        {
            users.Add(User);
        }

        public void AddWorkbook(LookupWorkbook Workbook)
        {
            workbooks.Add(Workbook);
        }
    }
}
