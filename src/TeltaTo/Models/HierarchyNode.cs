/*
 * Builds one chart node from all the rows for an entity. The node's own fields come from the first
 * row, and each row adds one parent id, so an entity with several owners gets several parents.
 */
using TeltaTo.Utilities;
using System;
using System.Data;

namespace TeltaTo.Models
{
    public class HierarchyNode
    {
        public int id { get; set; }
        public int?[] parents { get; set; }
        public string title { get; set; }
        public string itemTitleColor { get; set; }
        public string leStatus { get; set; }
        public string leType { get; set; }
        public string leJurisdiction { get; set; }
        public string incorporatedDate { get; set; }

        public HierarchyNode()
        {

        }

        /// <summary>
        /// drSet needs at least one row, since drSet[0] throws IndexOutOfRangeException on an empty
        /// array; only the first row is read for LE_ID, so the rows are expected to share it.
        /// </summary>
        public HierarchyNode(DataRow[] drSet, string color)
        {
            this.id = Convert.ToInt32(drSet[0]["LE_ID"]);
            // ToString on a DBNull value gives an empty string, and a DateTime in INCORPORATED_DT
            // is rendered in its default culture format, not "dd-MMM-yy".
            this.title = drSet[0]["LE_NAME"].ToString();
            this.leStatus = drSet[0]["LE_STATUS"].ToString();
            this.leType = drSet[0]["LE_TYPE"].ToString();
            this.leJurisdiction = drSet[0]["JURISDICTION"].ToString();
            this.incorporatedDate = drSet[0]["INCORPORATED_DT"].ToString();
            // Parents keep the row order: three rows with PARENT_ID 4, 7 and 9 give parents [4, 7,
            // 9].
            this.parents = new int?[drSet.Length];
            for (int a = 0; a < drSet.Length; a++)
            {
                this.parents[a] = DataTypesUtilities.IntNZ(drSet[a]["PARENT_ID"]);
            }
            this.itemTitleColor = color;
        }
    }
}
