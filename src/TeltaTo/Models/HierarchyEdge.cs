/*
 * Turns one parent-child row into a chart edge that runs from PARENT_ID to a single-element target
 * array holding LE_ID, labelled with PERCENTAGE as a percent string.
 */
using TeltaTo.Utilities;
using System;
using System.Data;

namespace TeltaTo.Models
{
    public class HierarchyEdge
    {
        public int fromItem { get; set; }

        public int[] toItems { get; set; }
        public string title { get; set; }
        public HierarchyEdge()
        { }

        public HierarchyEdge(DataRow dr)
        {
            this.fromItem = Convert.ToInt32(dr["PARENT_ID"]);
            this.toItems = new int[1];
            this.toItems[0] = Convert.ToInt32(dr["LE_ID"]);
            this.title = (Convert.ToDouble(dr["PERCENTAGE"]) * 100).ToString("G15") + "%";
        }
    }
}
