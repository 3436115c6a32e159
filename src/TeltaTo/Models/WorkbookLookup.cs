/*
 * Holds the jurisdiction list for workbook lookups; the list starts empty and AddWbkJurisdiction
 * appends in call order.
 */
using System.Collections.Generic;

namespace TeltaTo.Models
{
    public class WorkbookLookup
    {
        public List<Jurisdiction> jurisdictions { get; set; }
        public WorkbookLookup()
        {
            jurisdictions = new List<Jurisdiction>();
        }
        public void AddWbkJurisdiction(Jurisdiction Jurisdiction)
        {
            jurisdictions.Add(Jurisdiction);
        }
    }
}
