/*
 * Region quadtree node that keeps spatial items only in leaves and splits a leaf into four
 * quadrants once it holds more than MaxCapacity items. Insert walks down through the children,
 * adding the item to every child whose rectangle it intersects, so one item can sit in several
 * leaves. Query collects items from every node the probe touches and removes duplicates. Subdivide
 * hands a leaf's items to its new children and refuses tiny or deep nodes. Containment and overlap
 * tests widen the rectangle by the configured general tolerance.
 */
using System;
using System.Collections.Generic;
using ElroBex.Geom;

namespace SpatialIndex {
    internal class QuadTreeNode {
        public List<QuadTreeNode> Children;
        public List<SpatialItem> Items;
        public Point2F MinCorner = Point2F.Undefined;
        public Point2F MaxCorner = Point2F.Undefined;
        public int Depth;
        public QuadTreeNode Parent;
        /// <summary>
        /// Splitting happens only while MaxCapacity is at least MinCapacity; with both at 8, a leaf
        /// splits on its ninth item.
        /// </summary>
        public static int MinCapacity = 8;
        public static int MaxCapacity = 8;

        public QuadTreeNode() {
            this.Children = null;
            this.Items = new List<SpatialItem>();
        }

        public QuadTreeNode(QuadTreeNode parent, Point2F p1, Point2F p2, int depth)
            : this() {
            this.Parent = parent;
            this.Depth = depth;
            // Corners are normalised, so p1 and p2 may be any two opposite corners: (4,1) and
            // (2,3) give min (2,1) and max (4,3).
            this.MinCorner.X = Math.Min(p1.X, p2.X);
            this.MinCorner.Y = Math.Min(p1.Y, p2.Y);
            this.MaxCorner.X = Math.Max(p1.X, p2.X);
            this.MaxCorner.Y = Math.Max(p1.Y, p2.Y);
        }

        public bool Insert(SpatialItem item) {
            // Beyond depth 500 the item is logged and not stored, and false is returned.
            if (this.Depth > 500) {
                ElroBex.ThisApplication.AddLogMessage(StringDecoder.ay("PAB1AG4AbwB0AGUAYwBlAHIAdABhAGIAbABlAD4APABjAGgAaQBsAGQAcgBlAG4APgAgAHQAbwBvACAAZABlAGUAcABTAGUAYQByAGMAaAArAEkAdABlAG0AcwAoAGkAdABlAG0ALAAgAGQAZQBwAHQAaAApAA=="));
                return false;
            }
            if (this.Children != null) {
                // Interior nodes keep no items of their own; the children's return values are
                // ignored.
                foreach (QuadTreeNode subdivision in this.Children) {
                    if (item.IntersectsRegion(subdivision)) subdivision.Insert(item);
                }
            } else {
                this.Items.Add(item);
                // If Subdivide declines, the leaf simply stays above capacity.
                if (Items.Count > MaxCapacity && MaxCapacity >= MinCapacity) {
                    Subdivide();
                }
            }
            return true;
        }

        private bool CollectItems(SpatialItem item, Dictionary<SpatialItem, object> List) {
            // Whole subtrees the probe misses are pruned, but every item stored in a touched node
            // is returned without its own test, so results are candidates.
            if (!item.IntersectsRegion(this)) return false;
            foreach (SpatialItem old in this.Items) {
                if (!List.ContainsKey(old)) List.Add(old, null);
            }
            if (Children != null) {
                foreach (QuadTreeNode subdivision in Children) {
                    subdivision.CollectItems(item, List);
                }
            }
            return true;
        }

        public List<SpatialItem> Query(SpatialItem item) {
            // Dictionary keys act as a set, because one item can be stored in several leaves.
            Dictionary<SpatialItem, object> list = new Dictionary<SpatialItem, object>();
            if (CollectItems(item, list)) return new List<SpatialItem>(list.Keys);
            // Returns null, not an empty list, when the probe misses this node.
            return null;
        }

        public bool Contains(Point2F point) {
            double tolerance = ElroBex.ElroBexConfig.Defaults.GeneralTolerance;
            // The upper Y test is strict, so a point exactly at MaxCorner.Y plus the tolerance
            // lies outside, while the other three edges include their boundary.
            return point.X + tolerance >= MinCorner.X && point.X - tolerance <= MaxCorner.X &&
                   point.Y + tolerance >= MinCorner.Y && point.Y - tolerance < MaxCorner.Y;
        }

        public void Subdivide() {
            // Nodes with a diagonal of 0.001 or less, or deeper than 8, are not split.
            if (MinCorner.DistanceTo(MaxCorner) <= .001) return;
            if (Depth > 8) return;
            if (this.Children != null) throw new Exception(StringDecoder.ay("RQByAHIAbwByACAAaQBuACAAUwBwAGwAaQB0AFQAcgBlAGUA"));
            this.Children = new List<QuadTreeNode>(4);
            // Midpoint of the rectangle: (0,0)-(10,10) splits at (5,5) into the min/min quadrant,
            // the high-X/low-Y one, the max/max one and the low-X/high-Y one.
            double num = (this.MinCorner.X + this.MaxCorner.X) / 2;
            double num2 = (this.MinCorner.Y + this.MaxCorner.Y) / 2;
            Children.Add(new QuadTreeNode(this, new Point2F(this.MinCorner.X, this.MinCorner.Y), new Point2F(num, num2), Depth + 1));
            Children.Add(new QuadTreeNode(this, new Point2F(num, this.MinCorner.Y), new Point2F(this.MaxCorner.X, num2), Depth + 1));
            Children.Add(new QuadTreeNode(this, new Point2F(num, num2), new Point2F(this.MaxCorner.X, this.MaxCorner.Y), Depth + 1));
            Children.Add(new QuadTreeNode(this, new Point2F(this.MinCorner.X, num2), new Point2F(num, this.MaxCorner.Y), Depth + 1));
            // Items go straight into the children's lists without Insert, so a child is not split
            // here even if it ends up over capacity.
            List<SpatialItem> list = this.Items;
            this.Items = new List<SpatialItem>();
            foreach (SpatialItem primitive in list) 
                foreach (QuadTreeNode subdivision in this.Children)
                    if (primitive.IntersectsRegion(subdivision))
                        subdivision.Items.Add(primitive);

            return;
        }

        public QuadTreeNode FindLeaf(SpatialItem item) {
            // Follows only the first child the item intersects, so an item spanning several
            // children reaches just one leaf.
            if (this.Children == null || this.Children.Count == 0) return this;
            foreach (QuadTreeNode subdivision in this.Children) {
                if (item.IntersectsRegion(subdivision)) return subdivision.FindLeaf(item);
            }
            // If no child is hit, this interior node is returned.
            return this;
        }

        public bool Overlaps(Point2F minPoint, Point2F maxPoint) {
            double tolerance = ElroBex.ElroBexConfig.Defaults.GeneralTolerance;
            // Boxes that only touch, or fall short by at most the tolerance, count as overlapping.
            return maxPoint.X + tolerance >= MinCorner.X && minPoint.X <= MaxCorner.X + tolerance &&
                    maxPoint.Y + tolerance >= MinCorner.Y && minPoint.Y <= MaxCorner.Y + tolerance;
        }

        public bool OverlapsNode(QuadTreeNode quad) {
            return Overlaps(quad.MinCorner, quad.MaxCorner);
        }
    }
}
