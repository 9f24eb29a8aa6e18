/*
 * Wraps a line segment with a tag as an indexable item, and decides whether the segment touches a
 * quadtree node's rectangle. An endpoint inside the node (tolerance included) counts at once.
 * Otherwise the segment is intersected against the rectangle's four edges, so a segment crossing a
 * node with both endpoints outside still counts.
 */
using ElroBex.Geom;

namespace SpatialIndex {
    internal class LineItem : SpatialItem {
        public Line2F Line;

        public LineItem(Line2F line, object tag) : base(tag) {
            this.Line = line;
        }

        public override bool IntersectsRegion(QuadTreeNode node) {
            if (node.Contains(Line.p1)) return true;
            if (node.Contains(Line.p2)) return true;
            // The four edges are built in the order left, top, right, bottom, each starting where
            // the previous one ends.
            Line2F line2F = new Line2F(node.MinCorner.X, node.MinCorner.Y, node.MinCorner.X, node.MaxCorner.Y);
            Line2F line2F2 = new Line2F(node.MinCorner.X, node.MaxCorner.Y, node.MaxCorner.X, node.MaxCorner.Y);
            Line2F line2F3 = new Line2F(node.MaxCorner.X, node.MaxCorner.Y, node.MaxCorner.X, node.MinCorner.Y);
            Line2F line2F4 = new Line2F(node.MaxCorner.X, node.MinCorner.Y, node.MinCorner.X, node.MinCorner.Y);
            // An undefined p1 in the result is taken as no crossing with that edge.
            Point2F intersection = Line2F.Intersect(line2F, Line).p1;
            if (!intersection.IsUndefined) return true;
            intersection = Line2F.Intersect(line2F2, Line).p1;
            if (!intersection.IsUndefined) return true;
            intersection = Line2F.Intersect(line2F3, Line).p1;
            if (!intersection.IsUndefined) return true;
            intersection = Line2F.Intersect(line2F4, Line).p1;
            if (!intersection.IsUndefined) return true;
            return false;
        }
    }
}
