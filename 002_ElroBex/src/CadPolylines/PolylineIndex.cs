/*
 * Answers whether a line or arc lies within a tolerance of any segment of a polyline. Polylines
 * with more points than BSPNode.MaxNodes get a SegmentBspTree at construction, and smaller ones
 * are scanned segment by segment. With a tree, a query starts at the node returned for the shape's
 * first point and searches it. It then climbs through each parent, searching the other children
 * whose regions pass a bounding-box tolerance test. One dictionary per query records segment
 * indices already tested, so a segment held by several nodes is measured once. IsNearObject picks
 * the line or arc path from the shape's runtime type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ElroBex.Geom;
using GQTW5j5aNl6Z0U3pVwP;
using ElroBex.CAD;
using ElroBex.Geom.BSP;

namespace CadPolylines 
{
    internal class PolylineIndex
    {
        private Polyline polyline;

        /// <summary>
        /// Stays null unless the constructor built it, and every query checks it to choose between
        /// the indexed search and the linear scan.
        /// </summary>
        private SegmentBspTree tree;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PolylineIndex(Polyline polyline)
        {
            this.polyline = polyline;
            // For point counts up to MaxNodes, no tree is built and queries use the loop over all
            // indices.
            if (this.polyline.Points.Count > BSPNode.MaxNodes)
            {
                this.BuildTree();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool BuildTree()
        {
            this.tree = new SegmentBspTree(this.polyline);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsArcNearSegment(Arc2F arc, double tolerance, int index)
        {
            // A null segment for this index counts as not near, so the scan simply moves on.
            object segment = this.polyline.GetSegment(index);
            if (!(segment is object))
            {
                return false;
            }
            // Starting at MaxValue means the comparison below fails unless NearestPoint lowers the
            // distance; the test is strict, so a distance exactly equal to tolerance is not near.
            double distance = double.MaxValue;
            if (segment is Line2F)
            {
                arc.NearestPoint((Line2F)segment, ref distance, tolerance);
                return distance < tolerance;
            }
            if (segment is Arc2F)
            {
                arc.NearestPoint((Arc2F)segment, ref distance, tolerance);
                return distance < tolerance;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsArcNearPolyline(Arc2F arc, double tolerance)
        {
            if (this.tree is object)
            {
                return this.IsArcNearIndexedPolyline(arc, tolerance);
            }
            // Each point index is passed to GetSegment, and the scan returns at the first segment
            // found near.
            for (int i = 0; i < this.polyline.Points.Count; i++)
            {
                if (this.IsArcNearSegment(arc, tolerance, i))
                {
                    return true;
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsArcNearIndexedPolyline(Arc2F arc, double tolerance)
        {
            // Used only as a set of tested segment indices (values stay null) and shared by every
            // node visited in this query.
            var dictionary = new Dictionary<int, object>();
            // If no start node is returned, the method reports false without testing any segment.
            BSPNode startNode = this.tree.FindEndNode(arc.P1);
            Point2F min = Point2F.Undefined;
            Point2F max = Point2F.Undefined;
            // The arc's extrema give the bounding box that IsNodeWithinTolerance compares with
            // each node region.
            arc.GetExtrema(ref min, ref max);
            if (startNode is object)
            {
                if (this.SearchNodeForArc(arc, tolerance, startNode, dictionary, startNode, min, max))
                {
                    return true;
                }
                BSPNode previous = startNode;
                // Passing the node just left as skipNode keeps its subtree, already searched, from
                // being searched again from the parent.
                for (BSPNode node = startNode.Parent; node is object; node = node.Parent)
                {
                    if (this.SearchNodeForArc(arc, tolerance, node, dictionary, previous, min, max))
                    {
                        return true;
                    }
                    previous = node;
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SearchNodeForArc(Arc2F arc, double tolerance, BSPNode node, Dictionary<int, object> searched, BSPNode skipNode, Point2F min, Point2F max)
        {
            // A node whose region is farther than tolerance from the shape's box is pruned
            // together with all its children.
            if (!this.IsNodeWithinTolerance(node, min, max, tolerance))
            {
                return false;
            }
            if (node.Items is object)
            {
                foreach (BSPTaggedItem<int> bsptaggedItem in node.Items)
                {
                    int tag = bsptaggedItem.Tag;
                    if (!searched.ContainsKey(tag))
                    {
                        if (this.IsArcNearSegment(arc, tolerance, tag))
                        {
                            return true;
                        }
                        // Recorded only after a miss, because a hit returns at once and ends the
                        // query.
                        searched.Add(tag, null);
                    }
                }
            }
            if (node.Child is object)
            {
                foreach (BSPNode bspnode in node.Child)
                {
                    // At the start node skipNode is the node itself, so every child is searched
                    // there.
                    if (bspnode != skipNode && this.SearchNodeForArc(arc, tolerance, bspnode, searched, skipNode, min, max))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsLineNearSegment(Line2F line, double tolerance, int index)
        {
            object segment = this.polyline.GetSegment(index);
            if (!(segment is object))
            {
                return false;
            }
            double distance = double.MaxValue;
            if (segment is Line2F)
            {
                line.NearestPoint((Line2F)segment, ref distance, tolerance);
                return distance < tolerance;
            }
            // For an arc segment the call is made on the arc with the line as argument, the
            // reverse of the Line2F case.
            if (segment is Arc2F)
            {
                ((Arc2F)segment).NearestPoint(line, ref distance, tolerance);
                return distance < tolerance;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsLineNearPolyline(Line2F line, double tolerance)
        {
            if (this.tree is object)
            {
                return this.IsLineNearIndexedPolyline(line, tolerance);
            }
            for (int i = 0; i < this.polyline.Points.Count; i++)
            {
                if (this.IsLineNearSegment(line, tolerance, i))
                {
                    return true;
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsLineNearIndexedPolyline(Line2F line, double tolerance)
        {
            var dictionary = new Dictionary<int, object>();
            // Box built from the endpoints, e.g. p1 (4,1) and p2 (2,3) give min (2,1) and max
            // (4,3).
            Point2F min = new Point2F(Math.Min(line.p1.X, line.p2.X), Math.Min(line.p1.Y, line.p2.Y));
            Point2F max = new Point2F(Math.Max(line.p1.X, line.p2.X), Math.Max(line.p1.Y, line.p2.Y));
            // Same climb-from-start-node search as for arcs, with the box taken directly from the
            // endpoints.
            BSPNode startNode = this.tree.FindEndNode(line.p1);
            if (startNode is object)
            {
                if (this.SearchNodeForLine(line, tolerance, startNode, dictionary, startNode, min, max))
                {
                    return true;
                }
                BSPNode previous = startNode;
                for (BSPNode node = startNode.Parent; node is object; node = node.Parent)
                {
                    if (this.SearchNodeForLine(line, tolerance, node, dictionary, previous, min, max))
                    {
                        return true;
                    }
                    previous = node;
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SearchNodeForLine(Line2F line, double tolerance, BSPNode node, Dictionary<int, object> searched, BSPNode skipNode, Point2F min, Point2F max)
        {
            if (!this.IsNodeWithinTolerance(node, min, max, tolerance))
            {
                return false;
            }
            if (node.Items is object)
            {
                foreach (BSPTaggedItem<int> bsptaggedItem in node.Items)
                {
                    int tag = bsptaggedItem.Tag;
                    if (!searched.ContainsKey(tag))
                    {
                        if (this.IsLineNearSegment(line, tolerance, tag))
                        {
                            return true;
                        }
                        searched.Add(tag, null);
                    }
                }
            }
            if (node.Child is object)
            {
                foreach (BSPNode bspnode in node.Child)
                {
                    if (bspnode != skipNode && this.SearchNodeForLine(line, tolerance, bspnode, searched, skipNode, min, max))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsNodeWithinTolerance(BSPNode node, Point2F min, Point2F max, double tolerance)
        {
            // Region.P1 serves as the low corner and P2 as the high corner. The cases split by
            // whether the box lies left of, across, or right of the region in X, then above,
            // across, or below in Y. Diagonal cases compare corner distances, side cases compare a
            // single gap, and overlap in both axes returns true.
            if (min.X <= node.Region.P2.X)
            {
                if (max.X < node.Region.P1.X)
                {
                    if (min.Y > node.Region.P2.Y)
                    {
                        return Point2F.Distance(
                            new Point2F(max.X, min.Y),
                            new Point2F(node.Region.P1.X, node.Region.P2.Y)) < 
                            tolerance;
                    }
                    if (max.Y < node.Region.P1.Y)
                    {
                        return Point2F.Distance(max, node.Region.P1) < tolerance;
                    }
                    // Box is left of the region with overlapping Y, so only the horizontal gap
                    // matters.
                    return node.Region.P1.X - max.X < tolerance;
                }
                else
                {
                    if (min.Y > node.Region.P2.Y)
                    {
                        return min.Y - node.Region.P2.Y < tolerance;
                    }
                    // Box overlaps the region in X; it passes if it also overlaps in Y or lies
                    // below within tolerance.
                    return max.Y >= node.Region.P1.Y || 
                        node.Region.P1.Y - max.Y < tolerance;
                }
            }
            else if (min.Y > node.Region.P2.Y)
            {
                return Point2F.Distance(min, node.Region.P2) < tolerance;
            }
            else if (max.Y < node.Region.P1.Y)
            {
                return Point2F.Distance(
                    new Point2F(
                        node.Region.P2.X, 
                        node.Region.P1.Y), 
                    new Point2F(min.X, max.Y)) < 
                    tolerance;
            }
            else
            {
                // Box is right with overlapping Y, e.g. region X up to 10 and min.X 13 give a gap
                // of 3, which passes for tolerance 5.
                return min.X - node.Region.P2.X < tolerance;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsNearObject(object shape, double tolerance)
        {
            // Null and any type other than Line2F or Arc2F give false.
            return !(shape is object) ? 
                false : 
                shape is Line2F ? 
                    this.IsLineNearPolyline((Line2F)shape, tolerance) : 
                    (shape is Arc2F && this.IsArcNearPolyline((Arc2F)shape, tolerance));
        }
    }
}
