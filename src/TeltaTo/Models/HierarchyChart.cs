/*
 * Holds the node and edge lists of a hierarchy chart. Both lists start empty, and AddNode and
 * AddEdges each append one item in call order.
 */
using System.Collections.Generic;

namespace TeltaTo.Models
{
    public class HierarchyChart
    {
        public List<HierarchyNode> nodes { get; set; }
        public List<HierarchyEdge> edges { get; set; }

        public HierarchyChart()
        {
            this.nodes = new List<HierarchyNode>();
            this.edges = new List<HierarchyEdge>();
        }

        public void AddNode(HierarchyNode Node)
        {
            this.nodes.Add(Node);
        }

        public void AddEdges(HierarchyEdge Edge)
        {
            this.edges.Add(Edge);
        }
    }
}
