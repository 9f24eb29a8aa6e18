/*
 * Answers whether a line or arc comes within a tolerance of a source polyline, testing one segment
 * at a time. Polylines with no more points than BSPNode.MaxNodes are scanned linearly. Larger ones
 * get a BSP index, built once in the constructor. Indexed queries start at the node FindEndNode
 * returns for the shape's first point and search it. They then climb parent by parent, searching
 * sibling subtrees whose regions lie near the shape's bounding box. A per-query dictionary of
 * visited segment indices stops a segment held by several nodes from being tested twice. IsNear
 * dispatches by shape type.
 */
using System;
using System.Collections.Generic;

using ElroBex.CAM;
using ElroBex.CAD;
using ElroBex.UI;
using ElroBex.Util;
using ElroBex.Geom;
using ElroBex.Geom.BSP;
using System.Windows.Forms;

namespace PolylineProximity
{
    class PolylineProximityChecker
    {
        /// <summary>
        /// Polyline whose segments every query tests; the tags stored in the tree are indices into
        /// its GetSegment numbering.
        /// </summary>
        Polyline sourcePolyline; // source
        /// <summary>
        /// Null unless the constructor built the index; the public queries branch on whether it is
        /// set.
        /// </summary>
        SpatialIndex.PolylineBspNode bspTree;

        /// <summary>
        /// constructor
        /// </summary>
        public PolylineProximityChecker(Polyline sourcepoly)
        {
            sourcePolyline = sourcepoly;
            // Only polylines with more points than BSPNode.MaxNodes get an index; smaller ones are
            // always scanned directly.
            if (sourcePolyline.Points.Count > BSPNode.MaxNodes)
                BuildBspTree();
        }

        /// <summary>
        /// Convert the source polyline into a BSP for faster nearest point searching
        /// </summary>
        private bool BuildBspTree()
        {
            // This is the only place bspTree is assigned.
            bspTree = new SpatialIndex.PolylineBspNode(sourcePolyline);
            return true;
        }

        /// <summary>
        /// Return true if the given arc is within tolerance of the polyline segment at the given index
        /// </summary>
        /// <param name="arc">object to test</param>
        /// <param name="tolerance">Tolerance for intersections</param>
        /// <param name="index">segment index</param>
        /// <returns>true if object is within tolerance of the segment</returns>
        public bool IsArcNearSegment(Arc2F arc, double tolerance, int index)
        {
            double near;
            // A null segment counts as not near.
            object seg = sourcePolyline.GetSegment(index);
            if (seg == null)
                return false;
            // near is passed by ref and compared with tolerance afterwards, so it starts at
            // Double.MaxValue to read as far away unless the call lowers it.
            near = Double.MaxValue;

            // Only Line2F and Arc2F segments are measured; any other segment type falls through to
            // false.
            if (seg is Line2F)
            {
                arc.NearestPoint((Line2F)seg, ref near, tolerance);
                // The comparison is strict: a distance exactly equal to tolerance is not near.
                if (near < tolerance)
                    return true;
            }
            else if (seg is Arc2F)
            {
                arc.NearestPoint((Arc2F)seg, ref near, tolerance);
                if (near < tolerance)
                    return true;
            }

            return false;
        }

        public bool IsArcNear(Arc2F arc, double tolerance)
        {	// arc
          	// With an index the tree walk answers the query; otherwise indices 0 up to the point
          	// count minus one are tested and the first hit returns true.
          	if (bspTree is object)
                return IsArcNearIndexed(arc, tolerance);
            for (int i = 0; i < sourcePolyline.Points.Count; i++)
            {
                if (IsArcNearSegment(arc, tolerance, i))
                    return true;
            }
            return false;
        }

        private bool IsArcNearIndexed(Arc2F arc, double tolerance)
        {
            // Holds segment indices already tested in this query, so a segment stored in more than
            // one node is measured only once.
            Dictionary<int, object> dictionary = new Dictionary<int, object>();
            // The search begins at the node the tree returns for the arc's start point.
            BSPNode bSPNode = bspTree.FindEndNode(arc.P1);

            // will usuall start at child node closest to arc startpoint
            Point2F p1 = Point2F.Undefined;		// extrema of arc
            Point2F p2 = Point2F.Undefined;
            // The arc's extrema form the query box, p1 as the min corner and p2 as the max corner,
            // which IsRegionNear uses to prune nodes.
            arc.GetExtrema(ref p1, ref p2);

            if (bSPNode is object)
            {
                if (SearchArcNode(arc, tolerance, bSPNode, dictionary, bSPNode, p1, p2))
                    return true;
                // child remembers the subtree just searched, so each ancestor's search skips it
                // instead of repeating it.
                BSPNode child = bSPNode;
                // Climbs to the root, searching each ancestor's other children, so the whole tree
                // can be covered before false is returned.
                for (BSPNode bSPNode2 = bSPNode.Parent; bSPNode2 is object; bSPNode2 = bSPNode2.Parent)
                {
                    if (SearchArcNode(arc, tolerance, bSPNode2, dictionary, child, p1, p2))
                        return true;
                    child = bSPNode2;
                }
            }

            return false;
        }

        private bool SearchArcNode(Arc2F arc, double tolerance, BSPNode node, Dictionary<int, object> visited, BSPNode skipNode, Point2F min, Point2F max)
        {  // node
            // A node whose region lies farther than tolerance from the query box is pruned
            // together with all its children.
            if (!IsRegionNear(node, min, max, tolerance))
                return false;

            int num;
            if (node.Items != null)
            {
                foreach (BSPTaggedItem<int> current in node.Items)
                {
                    num = current.Tag;
                    // A segment is marked visited only after it tested false, since a true result
                    // returns at once.
                    if (!visited.ContainsKey(num))
                    {
                        if (IsArcNearSegment(arc, tolerance, num))
                            return true;
                        visited.Add(num, null);
                    }
                }
            }
            if (node.Child != null)
            {
                foreach (BSPNode current2 in node.Child)
                {
                    // skipNode is passed down unchanged, so the subtree already searched is
                    // skipped wherever it appears among the children.
                    if (current2 != skipNode && SearchArcNode(arc, tolerance, current2, visited, skipNode, min, max))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Works like IsArcNearSegment for a line query; for an arc segment, NearestPoint is called
        /// on the arc with the line as its argument.
        /// </summary>
        public bool IsLineNearSegment(Line2F line, double tolerance, int index)
        {
            double near;
            object obj = sourcePolyline.GetSegment(index);
            if (obj == null)
                return false;
            near = double.MaxValue;

            if (obj is Line2F)
            {
                line.NearestPoint((Line2F)obj, ref near, tolerance);
                if (near < tolerance)
                    return true;
            }
            else if (obj is Arc2F)
            {
                ((Arc2F)obj).NearestPoint(line, ref near, tolerance);
                if (near < tolerance)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same dispatch as IsArcNear: tree walk when indexed, otherwise a scan over indices up to
        /// the point count.
        /// </summary>
        public bool IsLineNear(Line2F line, double tolerance)
        {	// line
          	if (bspTree is object)
                return IsLineNearIndexed(line, tolerance);
            for (int i = 0; i < sourcePolyline.Points.Count; i++)
            {
                if (IsLineNearSegment(line, tolerance, i))
                    return true;
            }
            return false;
        }

        private bool IsLineNearIndexed(Line2F line, double tolerance)
        {
            Dictionary<int, object> dictionary = new Dictionary<int, object>();
            // The query box comes straight from the endpoints. Example: p1 (5,1) and p2 (2,4) give
            // min (2,1) and max (5,4).
            Point2F p1 = new Point2F(Math.Min(line.p1.X, line.p2.X), Math.Min(line.p1.Y, line.p2.Y));
            Point2F p2 = new Point2F(Math.Max(line.p1.X, line.p2.X), Math.Max(line.p1.Y, line.p2.Y));
            // Starts at the node for the line's first endpoint, then climbs parents exactly as
            // IsArcNearIndexed does.
            BSPNode bSPNode = bspTree.FindEndNode(line.p1);
            if (bSPNode is object)
            {
                if (SearchLineNode(line, tolerance, bSPNode, dictionary, bSPNode, p1, p2))
                    return true;
                BSPNode child = bSPNode;
                for (BSPNode bSPNode2 = bSPNode.Parent; bSPNode2 is object; bSPNode2 = bSPNode2.Parent)
                {
                    if (SearchLineNode(line, tolerance, bSPNode2, dictionary, child, p1, p2))
                        return true;
                    child = bSPNode2;
                }
            }
            return false;
        }

        private bool SearchLineNode(Line2F line, double tolerance, BSPNode node, Dictionary<int, object> visited, BSPNode skipNode, Point2F min, Point2F max)
        {	// node
            // Same pruning, visited tracking and skip rule as SearchArcNode, with the line test in
            // place of the arc test.
            if (!IsRegionNear(node, min, max, tolerance))
                return false;

            int num;
            if (node.Items != null)
            {
                foreach (BSPTaggedItem<int> current in node.Items)
                {
                    num = current.Tag;
                    if (!visited.ContainsKey(num))
                    {
                        if (IsLineNearSegment(line, tolerance, num))
                            return true;
                        visited.Add(num, null);
                    }
                }
            }
            if (node.Child != null)
            {
                foreach (BSPNode current2 in node.Child)
                {
                    if (current2 != skipNode && SearchLineNode(line, tolerance, current2, visited, skipNode, min, max))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares the gap between the query box (min, max) and the node region (P1 lower-left, P2
        /// upper-right) with tolerance. Boxes apart on both axes use corner-to-corner distance, and
        /// boxes apart on one axis use that axis gap. Overlapping boxes always return true.
        /// </summary>
        private bool IsRegionNear(BSPNode node, Point2F min, Point2F max, double tolerance)
        {
            Point2F p = Point2F.Undefined;
            Point2F p2 = Point2F.Undefined;
            // Query box lies wholly to the right of the region.
            if (min.X > node.Region.P2.X)
            {
                if (min.Y > node.Region.P2.Y)
                {
                    // Above and to the right: the query's lower-left corner is measured against
                    // the region's upper-right corner.
                    p = min;
                    p2 = node.Region.P2;
                }
                else if (max.Y < node.Region.P1.Y)
                {
                    // Below and to the right: the query's upper-left corner is measured against
                    // the region's lower-right corner.
                    p = new Point2F(min.X, max.Y);
                    p2 = new Point2F(node.Region.P2.X, node.Region.P1.Y);
                }
                else
                {
                    // Right only, with vertical overlap, so the horizontal gap decides. Example:
                    // min.X 12, region P2.X 10 and tolerance 3 give a gap of 2, which is near.
                    double v = min.X - node.Region.P2.X;
                    return v < tolerance;
                }
            }
            else
            {
                // Query box lies wholly to the left of the region.
                if (max.X < node.Region.P1.X)
                {
                    if (min.Y > node.Region.P2.Y)
                    {
                        p = new Point2F(max.X, min.Y);
                        p2 = new Point2F(node.Region.P1.X, node.Region.P2.Y);
                    }
                    else if (max.Y < node.Region.P1.Y)
                    {
                        p = max;
                        p2 = node.Region.P1;
                    }
                    else
                    {
                        double v = node.Region.P1.X - max.X;
                        return v < tolerance;
                    }
                }
                else
                {
                    // The horizontal spans overlap, so only a vertical gap can separate the boxes.
                    if (min.Y > node.Region.P2.Y)
                    {
                        double v = min.Y - node.Region.P2.Y;
                        return v < tolerance;
                    }
                    if (max.Y < node.Region.P1.Y)
                    {
                        double v = node.Region.P1.Y - max.Y;
                        return v < tolerance;
                    }
                    // The boxes overlap, so the region counts as near whatever the tolerance.
                    return true;
                }
            }
            // Strict comparison, so corners exactly tolerance apart are not near.
            return Point2F.Distance(p, p2) < tolerance;
        }


        /// <summary>
        /// Null, and shapes other than Line2F and Arc2F, return false.
        /// </summary>
        public bool IsNear(object shape, double tolerance)
        {	// shape
            if (shape == null)
                return false;

            if (shape is Line2F)
            {
                if (IsLineNear((Line2F)shape, tolerance))
                    return true;
            }
            else if (shape is Arc2F)
            {
                if (IsArcNear((Arc2F)shape, tolerance))
                    return true;
            }
            return false;
        }
    }
}
