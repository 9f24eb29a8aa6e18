using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace ElroBex.Geom.BSP
{
    /// <summary>
    /// A binary space partition of the plane. Items are added to the leaves whose Region they
    /// touch; a leaf holding more than MaxNodes items splits across its longer side. Region may be
    /// set after construction, before the first AddItem.
    /// </summary>
    [Serializable]
    public class BSPNode
    {
        public static double Tolerance = 0.0001;
        public static int MaxNodes = 20;
        private const int MaxDepth = 24;

        public Rect2F Region;
        public BSPNode[] Child;
        public List<IBSPItem> Items = new List<IBSPItem>();
        public BSPNode Parent;

        public BSPNode()
        {
        }

        public BSPNode(Point2F min, Point2F max)
        {
            Region = new Rect2F(min, max);
        }

        private int Depth
        {
            get { return Parent == null ? 0 : Parent.Depth + 1; }
        }

        public void AddItem(IBSPItem item)
        {
            if (Child != null)
            {
                bool placed = false;
                foreach (BSPNode child in Child)
                {
                    if (item.IsInside(child.Region))
                    {
                        child.AddItem(item);
                        placed = true;
                    }
                }
                if (!placed)
                {
                    Items.Add(item);
                }
                return;
            }
            Items.Add(item);
            if (Items.Count > MaxNodes && Depth < MaxDepth)
            {
                Split();
            }
        }

        private void Split()
        {
            Point2F low = Region.P1;
            Point2F high = Region.P2;
            BSPNode first = new BSPNode();
            BSPNode second = new BSPNode();
            if (high.X - low.X >= high.Y - low.Y)
            {
                double mid = (low.X + high.X) / 2.0;
                first.Region = new Rect2F(low, new Point2F(mid, high.Y));
                second.Region = new Rect2F(new Point2F(mid, low.Y), high);
            }
            else
            {
                double mid = (low.Y + high.Y) / 2.0;
                first.Region = new Rect2F(low, new Point2F(high.X, mid));
                second.Region = new Rect2F(new Point2F(low.X, mid), high);
            }
            first.Parent = this;
            second.Parent = this;
            Child = new BSPNode[] { first, second };
            List<IBSPItem> items = Items;
            Items = new List<IBSPItem>();
            foreach (IBSPItem item in items)
            {
                AddItem(item);
            }
        }

        /// <summary>The items of every node whose region the given item touches, each once.</summary>
        public List<IBSPItem> GetNearItems(IBSPItem item)
        {
            List<IBSPItem> result = new List<IBSPItem>();
            CollectNearItems(item, result, new HashSet<object>(new SameObject()));
            return result;
        }

        /// <summary>The items near the point, within a square of half-width distance.</summary>
        public List<IBSPItem> GetNearItems(Point2F p, double distance)
        {
            return GetNearItems(new BSPRegion(new Point2F(p.X - distance, p.Y - distance), new Point2F(p.X + distance, p.Y + distance)));
        }

        private void CollectNearItems(IBSPItem item, List<IBSPItem> result, HashSet<object> seen)
        {
            foreach (IBSPItem found in Items)
            {
                if (seen.Add(found))
                {
                    result.Add(found);
                }
            }
            if (Child != null)
            {
                foreach (BSPNode child in Child)
                {
                    if (item.IsInside(child.Region))
                    {
                        child.CollectNearItems(item, result, seen);
                    }
                }
            }
        }

        /// <summary>The leaf whose region holds the item, or null when none does.</summary>
        public BSPNode FindEndNode(IBSPItem item)
        {
            if (!item.IsInside(Region))
            {
                return null;
            }
            if (Child == null)
            {
                return this;
            }
            foreach (BSPNode child in Child)
            {
                BSPNode found = child.FindEndNode(item);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        [Serializable]
        private class SameObject : IEqualityComparer<object>
        {
            bool IEqualityComparer<object>.Equals(object a, object b)
            {
                return ReferenceEquals(a, b);
            }

            public int GetHashCode(object o)
            {
                return RuntimeHelpers.GetHashCode(o);
            }
        }
    }
}
