/*
 * Indexes shapes by integer item index in a quadtree over the rectangle from Min to Max. Insert
 * walks down to every child whose bounds touch the item's shape and adds the index at the leaves.
 * A leaf that exceeds MaxItemsPerNode splits into four quadrants and hands its items on, so one
 * index may sit in several leaves. Shapes are looked up by index through Root's lMChCZh82, and a
 * node with no Root treats every item as intersecting. FindItems queries the finished tree by
 * shape and FindLeaf by point.
 */
namespace ElroBex.CAD.Spatial
{
	using ElroBex;
	using ElroBex.Geom;
	using qXfWjXocGUMGo7iTS1;
	using rFy8qZ670vqLQKJmql;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics;

	[Serializable]
	internal class SpatialTreeNode
	{
		/// <summary>
		/// Null while the node is a leaf. Split sets it to four quadrants and empties Items, and
		/// from then on Insert passes items only to the children.
		/// </summary>
		public List<SpatialTreeNode> Children;
		public List<int> Items;

		public Point2F Min = Point2F.Undefined;
		public Point2F Max = Point2F.Undefined;
		public int Depth;
		public FME0CBXB9H7T4dqcPe Root;
		public KXuwfR7euFJYrf2dnc NodeType = KXuwfR7euFJYrf2dnc.lMChCZh82;
		/// <summary>
		/// A leaf splits only while MaxItemsPerNode is at least MinSplitCount. With both at 8, a
		/// leaf splits when its ninth item arrives.
		/// </summary>
		public static int MinSplitCount = 8;
		public static int MaxItemsPerNode = 8;

		public SpatialTreeNode()
		{
			this.Children = null;
			this.Items = new List<int>();
		}

		/// <summary>
		/// The corners may come in any order because Min and Max are taken per axis. For example,
		/// (5,1) and (2,4) give Min (2,1) and Max (5,4).
		/// </summary>
		public SpatialTreeNode(FME0CBXB9H7T4dqcPe root, Point2F p1, Point2F p2, int depth) : this()
		{
			this.Root = root;
			this.Depth = depth;
			this.Min.X = Math.Min(p1.X, p2.X);
			this.Min.Y = Math.Min(p1.Y, p2.Y);
			this.Max.X = Math.Max(p1.X, p2.X);
			this.Max.Y = Math.Max(p1.Y, p2.Y);
		}

		public bool Insert(int index)
		{
			if (this.Depth > 500)
			{
				Debugger.Break();
				ThisApplication.AddLogMessage("");
				return false;
			}
			if (this.Children != null)
			{
				// An item goes into every child it touches, not just the first, so items that
				// straddle quadrant borders are stored more than once.
				foreach (SpatialTreeNode child in this.Children)
				{
					if (child.IntersectsItem(index))
					{
						child.Insert(index);
					}
				}
			}
			else
			{
				this.Items.Add(index);
				if ((this.Items.Count > MaxItemsPerNode) && (MaxItemsPerNode >= MinSplitCount))
				{
					this.Split();
				}
			}
			return true;
		}

		public bool IntersectsItem(int index)
		{
			// With no Root there is nowhere to look up the shape, so the item is taken to touch
			// every node.
			if (this.Root == null)
			{
				return true;
			}
			object shape = this.Root.lMChCZh82[index];
			return this.IntersectsShape(shape);
		}

		public bool IntersectsShape(object shape)
		{
			if (shape == null)
			{
				return false;
			}
			if (shape is Line2F)
			{
				return this.IntersectsLine((Line2F) shape);
			}
			// Only Line2F and Arc2F are tested. Null and every other type report no intersection.
			return ((shape is Arc2F) && this.IntersectsArc((Arc2F) shape));
		}

		public bool IntersectsLine(Line2F line)
		{
			// An endpoint inside the box is enough. Otherwise the segment must cross one of the
			// four edges, which are built clockwise from the lower left corner.
			if (this.Contains(line.p1))
			{
				return true;
			}
			if (this.Contains(line.p2))
			{
				return true;
			}
			Line2F left = new Line2F(this.Min.X, this.Min.Y, this.Min.X, this.Max.Y);
			Line2F top = new Line2F(this.Min.X, this.Max.Y, this.Max.X, this.Max.Y);
			Line2F right = new Line2F(this.Max.X, this.Max.Y, this.Max.X, this.Min.Y);
			Line2F bottom = new Line2F(this.Max.X, this.Min.Y, this.Min.X, this.Min.Y);
			Point2F leftHit = Line2F.Intersect(left, line);
			if (!leftHit.IsUndefined)
			{
				return true;
			}
			Point2F topHit = Line2F.Intersect(top, line);
			if (!topHit.IsUndefined)
			{
				return true;
			}
			Point2F rightHit = Line2F.Intersect(right, line);
			if (!rightHit.IsUndefined)
			{
				return true;
			}
			return (!Line2F.Intersect(bottom, line).IsUndefined);
		}

		public bool IntersectsArc(Arc2F arc)
		{
			if (this.Contains(arc.P1))
			{
				return true;
			}
			if (this.Contains(arc.P2))
			{
				return true;
			}
			Line2F left = new Line2F(this.Min.X, this.Min.Y, this.Min.X, this.Max.Y);
			Line2F top = new Line2F(this.Min.X, this.Max.Y, this.Max.X, this.Max.Y);
			Line2F right = new Line2F(this.Max.X, this.Max.Y, this.Max.X, this.Min.Y);
			Line2F bottom = new Line2F(this.Max.X, this.Min.Y, this.Min.X, this.Min.Y);
			double tolerance = ElroBexConfig.Defaults.GeneralTolerance;
			Line2F leftHits = arc.LineIntersect(left, tolerance);
			if (leftHits.AnyDefined)
			{
				return true;
			}
			Line2F topHits = arc.LineIntersect(top, tolerance);
			if (topHits.AnyDefined)
			{
				return true;
			}
			Line2F rightHits = arc.LineIntersect(right, tolerance);
			if (rightHits.AnyDefined)
			{
				return true;
			}
			return (arc.LineIntersect(bottom, tolerance).AnyDefined);
		}

		public int[] FindItems(object shape)
		{
			// The Hashtable keys drop indices that were reached through several leaves, and the
			// result is sorted ascending.
			Hashtable ht = new Hashtable();
			this.CollectItems(ht, shape);
			List<int> c = new List<int>(ht.Keys.Count);
			foreach (int i in ht.Keys)
			{
				c.Add(i);
			}
			c.Sort();
			return c.ToArray();
		}

		private void CollectItems(Hashtable found, object shape)
		{
			// A point is tested by containment and any other shape by intersection. A node that
			// fails the test skips its whole subtree.
			if (shape is Point2F)
			{
				if (!this.Contains((Point2F) shape))
				{
					return;
				}
			}
			else if (!this.IntersectsShape(shape))
			{
				return;
			}
			foreach (int num in this.Items)
			{
				if (!found.ContainsKey(num))
				{
					found.Add(num, null);
				}
			}
			if (this.Children != null)
			{
				foreach (SpatialTreeNode child in this.Children)
				{
					child.CollectItems(found, shape);
				}
			}
		}

		public bool Contains(Point2F point)
		{
			double eps = ElroBexConfig.Defaults.GeneralTolerance;
			// The bounds are widened by the tolerance, but the top edge is strict. If eps were
			// 0.001 and Max.Y were 10, Y = 10.0005 would be inside and Y = 10.001 outside, while X
			// = Max.X + 0.001 would still be inside.
			return (((((point.X + eps) >= this.Min.X) && ((point.X - eps) <= this.Max.X)) && ((point.Y + eps) >= this.Min.Y)) && ((point.Y - eps) < this.Max.Y));
		}

		public void Split()
		{
			// A box whose diagonal is 0.001 or less never splits, so its leaf keeps growing past
			// MaxItemsPerNode.
			if (this.Min.DistanceTo(this.Max) > 0.001)
			{
				if (this.Children != null)
				{
					throw new Exception("");
				}
				this.Children = new List<SpatialTreeNode>(4);
				double midX = (this.Min.X + this.Max.X) / 2.0;
				double midY = (this.Min.Y + this.Max.Y) / 2.0;
				// Children need a Root to look up shapes. A node without one must itself be the
				// FME0CBXB9H7T4dqcPe instance, and it then becomes the children's Root.
				FME0CBXB9H7T4dqcPe root = this.Root;
				if (root == null)
				{
					if (!(this is FME0CBXB9H7T4dqcPe))
					{
						throw new Exception("");
					}
					root = this as FME0CBXB9H7T4dqcPe;
				}
				// The quadrants are added lower left, lower right, upper right, then upper left.
				// For example, (0,0)-(10,10) gives (0,0)-(5,5), (5,0)-(10,5), (5,5)-(10,10) and
				// (0,5)-(5,10).
				this.Children.Add(new SpatialTreeNode(root, new Point2F(this.Min.X, this.Min.Y), new Point2F(midX, midY), this.Depth + 1));
				this.Children.Add(new SpatialTreeNode(root, new Point2F(midX, this.Min.Y), new Point2F(this.Max.X, midY), this.Depth + 1));
				this.Children.Add(new SpatialTreeNode(root, new Point2F(midX, midY), new Point2F(this.Max.X, this.Max.Y), this.Depth + 1));
				this.Children.Add(new SpatialTreeNode(root, new Point2F(this.Min.X, midY), new Point2F(midX, this.Max.Y), this.Depth + 1));
				// Existing items are added straight to each intersecting child without Insert, so
				// a child is not split here even if it is over the limit.
				List<int> oldItems = this.Items;
				this.Items = new List<int>();
				foreach (int i in oldItems)
				{
					foreach (SpatialTreeNode child in this.Children)
					{
						if (child.IntersectsItem(i))
						{
							child.Items.Add(i);
						}
					}
				}
			}
		}

		public SpatialTreeNode FindLeaf(Point2F point)
		{
			// The search descends into the first child that contains the point. Because Contains
			// is widened by the tolerance, a point near a shared edge goes to the earlier
			// quadrant. If no child contains the point, this inner node is returned.
			if ((this.Children != null) && (this.Children.Count != 0))
			{
				foreach (SpatialTreeNode child in this.Children)
				{
					if (child.Contains(point))
					{
						return child.FindLeaf(point);
					}
				}
				return this;
			}
			return this;
		}
	}
}
