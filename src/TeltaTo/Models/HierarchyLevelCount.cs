/*
 * Pairs a hierarchy level with its node count, taken from the LEVEL and NOOFNODES columns;
 * Convert.ToInt32 throws if either holds DBNull.
 */
using System;
using System.Data;

namespace TeltaTo.Models
{
    public class HierarchyLevelCount
    {
        public int level { get; set; }
        public int no_of_nodes { get; set; }
        public HierarchyLevelCount()
        {

        }

        public HierarchyLevelCount(DataRow dr)
        {
            this.level = Convert.ToInt32(dr["LEVEL"]);
            this.no_of_nodes = Convert.ToInt32(dr["NOOFNODES"]);
        }
    }
}
