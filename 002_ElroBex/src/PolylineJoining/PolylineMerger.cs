/*
 * Joins open polylines whose end points lie within a given distance of each other, either into
 * longer polylines or into closed loops. Merge first builds merge trees: CollectEnds gathers each
 * polyline's two end points in world coordinates, FindNeighbours uses a BSP tree to find nearby
 * ends, and BuildMergeTree pairs them greedily in an order set by PointPairComparer. Join then
 * splices each pair and records which list slots were replaced or removed. ChangeIndex moves later
 * pairs that still name an absorbed polyline's free end onto its new owner. The merger keeps
 * working state from one Merge call to the next, so it is built for a single call.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ElroBex;
using ElroBex.CAD;

using ElroBex.Geom;
using ElroBex.Geom.BSP;
#endregion

namespace PolylineJoining
{
	partial class PolylineMerger
	{

		/// <summary>
		/// Input list; Join writes each joined polyline back into the slot of the polyline it grew
		/// from.
		/// </summary>
		public List<Polyline> Polylines = null;

		public List<Polyline> UpdatedPolylines = null;

		public List<Polyline> RemovedPolylines = null;

		/// <summary>
		/// Maps a list index to the polyline object that should be dropped: absorbed polylines,
		/// replaced originals, and degenerate ones found at the end of Merge.
		/// </summary>
		public Hashtable RemovedByIndex = null;

		/// <summary>
		/// Maps a list index to its joined polyline; an index is taken out again if that polyline
		/// is later absorbed into another.
		/// </summary>
		public Hashtable UpdatedByIndex = null;

		public double JoinDistance;

		public double Precision;

		/// <summary>
		/// One root per chosen end pair; the root holds the first end and its single child holds
		/// the second.
		/// </summary>
		private List<MergeNode> mergeRoots = null;

		private BSPNode pointTree = null;

		public PolylineMerger(List<Polyline> tosort)
		{
			Polylines = tosort;
			UpdatedPolylines = new List<Polyline>();
			RemovedPolylines = new List<Polyline>();
			mergeRoots = new List<MergeNode>();
			RemovedByIndex = new Hashtable();
			UpdatedByIndex = new Hashtable();
		}

		/// <summary>
		/// Returns true if at least one Join succeeded. Precision is fixed at 0.0001 and is the gap
		/// below which two ends count as the same point.
		/// </summary>
		public bool Merge(double a)
		{
			JoinDistance = a;
			Precision = 0.0001;

			BuildMergeTree();

			bool b = false;
			foreach (MergeNode i in mergeRoots)
			{
				// Join sets a node's index to -1 once its polyline has been consumed.
				if (i.PolylineIndex < 0)
				{
					continue;
				}
				if
				(
					i.Children != null &&
					i.Children.Count > 0 &&
					Join(i, i.Children[0])
				)
				{
					b = true;
				}
			}

			foreach (int i in UpdatedByIndex.Keys)
			{
				Polylines[i].Update();
				UpdatedPolylines.Add(Polylines[i]);
			}

			// Drops polylines left with fewer than two points, or with two points closer than
			// Precision; indices already in RemovedByIndex are skipped so no key is added twice.
			for (int i = 0; i < Polylines.Count; ++i)
			{
				if (RemovedByIndex.ContainsKey(i))
				{
					continue;
				}
				Polyline P = Polylines[i];
				if (P.Points.Count < 2)
				{
					RemovedByIndex.Add(i, P);
				}
				else if (P.Points.Count == 2)
				{
					PolylineItem J = P.Points[0];
					if (Point3F.Distance(J.Point, P.Points[1].Point) < Precision)
					{
						RemovedByIndex.Add(i, P);
					}
				}
			}

			foreach (Polyline p in RemovedByIndex.Values)
			{
				RemovedPolylines.Add(p);
			}

			return b;
		}

		/// <summary>
		/// Slot 2*i holds the start of polyline i and slot 2*i+1 holds its end; a null slot means
		/// that end takes no part in joining.
		/// </summary>
		private PointNode[] pathEnds = null;

		private void CollectEnds()
		{
			pathEnds = new PointNode[Polylines.Count * 2];

			for (int i = 0; i < Polylines.Count; ++i)
			{
				Polyline P = Polylines[i];
				bool identity = P.Transform.IsIdentity();
				// Closed polylines and ones with fewer than two points cannot be joined, so both
				// of their slots stay null.
				if (P.Closed || P.Points.Count < 2)
				{
					pathEnds[i * 2] = null;
					pathEnds[i * 2 + 1] = null;
					continue;
				}

				Point3F b, b2;
				PolylineItem pl = P.Points[0];
				b = pl.Point;
				b2 = P.Points[P.Points.Count - 1].Point;

				// End points are moved into world space so that ends from polylines with different
				// transforms can be compared.
				if (!identity)
				{
					b *= P.Transform;
					b2 *= P.Transform;
				}
				if (P.Points.Count == 2 && Point3F.Distance(b, b2) < Precision)
				{
					pathEnds[i * 2] = null;
					pathEnds[i * 2 + 1] = null;
					continue;
				}


				pathEnds[i * 2] = new PointNode(b);
				pathEnds[i * 2 + 1] = new PointNode(b2);
			}
		}

		/// <summary>
		/// Builds a BSP tree over the 2D bounding box of every non-null end, grown by Precision on
		/// each side so that points on the edge still fall inside.
		/// </summary>
		private void BuildTree()
		{
			Point2F min = Point2F.Undefined;
			Point2F h = Point2F.Undefined;
			for (int i = 0; i < pathEnds.Length; ++i)
			{
				if (pathEnds[i] == null)
				{
					continue;
				}
				Point3F a = pathEnds[i].Point;
				if (min.IsUndefined || h.IsUndefined)
				{
					min = (Point2F)a;
					h = (Point2F)a;
					continue;
				}
				if (a.X < min.X)
				{
					min.X = a.X;
				}
				if (a.Y < min.Y)
				{
					min.Y = a.Y;
				}
				if (a.X > h.X)
				{
					h.X = a.X;
				}
				if (a.Y > h.Y)
				{
					h.Y = a.Y;
				}
			}

			double r = Precision;
			min += new Point2F(-r, -r);
			h += new Point2F(r, r);

			pointTree = new BSPNode(min, h);
			for (int i = 0; i < pathEnds.Length; ++i)
			{
				if (pathEnds[i] == null)
				{
					continue;
				}
				pointTree.AddItem(new BSPTaggedItem<int>(pathEnds[i], i));
			}
		}

		private void FindNeighbours()
		{
			BuildTree();

			for (int i = 0; i < pathEnds.Length; ++i)
			{
				if (pathEnds[i] == null)
				{
					continue;
				}
				Point3F D = pathEnds[i].Point;
				// The tree returns nearby candidates; the checks below measure the exact X/Y
				// distance, and Z is ignored.
				List<IBSPItem> n = pointTree.GetNearItems(D, JoinDistance);
				List<NearPoint> neighbours = pathEnds[i].Neighbours;
				if (neighbours == null)
				{
					neighbours = new List<NearPoint>();
				}
				foreach (BSPTaggedItem<int> item in n)
				{
					int j = item.Tag;
					// Only partners with a higher index are kept, so each pair is recorded once,
					// on its lower slot.
					if (j <= i)
					{
						continue;
					}
					if (pathEnds[j] == null)
					{
						continue;
					}
					// Start and end of the same two-point polyline are never paired, since joining
					// them would close one segment onto itself.
					if (((i >> 1) == (j >> 1)) && (Polylines[i >> 1].Points.Count == 2))
					{
						continue;
					}
					Point3F m = pathEnds[j].Point;
					// Per-axis checks reject far points before the square root. Example: D=(0,0),
					// m=(3,4), JoinDistance 5 gives x=3, h=4, distance 5, which is kept because
					// only values greater than 5 are rejected.
					double x = Math.Abs(D.X - m.X);
					if (x > JoinDistance)
					{
						continue;
					}
					double h = Math.Abs(D.Y - m.Y);
					if (h > JoinDistance)
					{
						continue;
					}
					double distance = Math.Sqrt(x * x + h * h);
					if (distance > JoinDistance)
					{
						continue;
					}
					neighbours.Add(new NearPoint(j, distance));
				}
				if (pathEnds[i].Neighbours == null && neighbours.Count > 0)
				{
					pathEnds[i].Neighbours = neighbours;
				}
			}
		}

		/// <summary>
		/// Makes one PointPair per recorded neighbour link and sorts them so that the best joins
		/// come first.
		/// </summary>
		private List<PointPair> GetCandidates()
		{
			List<PointPair> candidates = new List<PointPair>(pathEnds.Length * 2);
			for (int i = 0; i < pathEnds.Length; ++i)
			{
				if (pathEnds[i] == null)
				{
					continue;
				}
				if (pathEnds[i].Neighbours == null)
				{
					continue;
				}
				foreach (NearPoint a in pathEnds[i].Neighbours)
				{
					PointPair b = new PointPair(i, a.Index, a.Distance);
					candidates.Add(b);
				}
			}

			candidates.Sort(new PointPairComparer(Polylines));

			return candidates;
		}

		private void BuildMergeTree()
		{
			CollectEnds();
			FindNeighbours();
			List<PointPair> candidates = GetCandidates();

			// Greedy pass: both ends of a chosen pair are nulled, so each end is used in at most
			// one pair and later pairs that share an end are skipped.
			foreach (PointPair candidate in candidates)
			{
				if
				(
					pathEnds[candidate.First] == null ||
					pathEnds[candidate.Second] == null
				)
				{
					continue;
				}

				// Slot parity gives the side. Slot 7 is polyline 3 (7 >> 1) and, being odd, its
				// End.
				int t = candidate.First >> 1;
				PathEnd end = (candidate.First % 2 != 0) ? PathEnd.End : PathEnd.Start;
				MergeNode x = new MergeNode(null, t, end, 0, pathEnds[candidate.First].Point);

				t = candidate.Second >> 1;
				end = (candidate.Second % 2 != 0) ? PathEnd.End : PathEnd.Start;
				MergeNode y = new MergeNode(x, t, end, candidate.Length, pathEnds[candidate.Second].Point);

				x.AddChild(y);
				mergeRoots.Add(x);

				pathEnds[candidate.First] = null;
				pathEnds[candidate.Second] = null;
			}
		}

		/// <summary>
		/// Splices b's polyline onto a's end, or closes a's polyline when both nodes name it. It
		/// returns false when the same polyline is matched end-to-same-end, or when a list slot is
		/// null.
		/// </summary>
		private bool Join(MergeNode a, MergeNode b)
		{
			// A Start-to-End pair is swapped into the End-to-Start case. The gap lives on the
			// child node, so it is copied to a, which becomes the new child.
			if
			(
				a.PolylineIndex != b.PolylineIndex &&
				a.End == PathEnd.Start &&
				b.End == PathEnd.End
			)
			{
				a.Gap = b.Gap;
				return Join(b, a);
			}

			Polyline first = Polylines[a.PolylineIndex];
			if (first == null)
			{
				return false;
			}
			if (!first.Transform.IsIdentity())
			{
				// The first polyline's transform is baked into its points where possible, so that
				// points of the second polyline, mapped by its own transform, can be appended in
				// the same space.
				if (first.ApplyTransformation())
				{
					first.Transform = Matrix4x4F.Identity;
				}
			}
			Polyline joined = new Polyline(first);
			joined.ID = first.ID;
			if (joined.Parent == null)
			{
				joined.Parent = first.Parent;
			}

			if (a.PolylineIndex == b.PolylineIndex)
			{
				if (a.End == b.End)
				{
					return false;
				}
				// When the ends coincide, the last point duplicates the first and is dropped
				// before the polyline is marked closed.
				if (b.Gap < Precision)
				{
					joined.Points.RemoveAt(joined.Points.Count - 1);
				}
				joined.Closed = true;
			}
			else
			{
				Polyline second = Polylines[b.PolylineIndex];
				if (second == null)
				{
					return false;
				}
				// The joined polyline keeps the smaller ID of the two, together with that
				// polyline's parent.
				if (joined.ID > second.ID)
				{
					joined.ID = second.ID;
					joined.Parent = second.Parent;
				}
				bool identity = second.Transform.IsIdentity();
				// Start-to-Start: the first polyline is reversed so its start becomes its open
				// end, and then the second is appended in order. Bulges are scaled by
				// BulgeDirection of the second polyline's transform.
				if (a.End == PathEnd.Start && b.End == PathEnd.Start)
				{
					int direction = Polyline.BulgeDirection(second.Transform);
					joined.Reverse();
					int start = 0;
					// Within Precision, the second polyline's first point replaces the joined
					// polyline's last point instead of adding a near-duplicate, and copying
					// resumes at index 1.
					if (b.Gap < Precision)
					{
						if (identity)
						{
							joined.Points[joined.Points.Count - 1] = new PolylineItem(second.Points[0].Point,
								second.Points[0].Bulge * direction);
						}
						else
						{
							joined.Points[joined.Points.Count - 1] = new PolylineItem(second.Points[0].Point * second.Transform,
								second.Points[0].Bulge * direction);
						}
						start = 1;
					}
					for (int i = start; i < second.Points.Count; ++i)
					{
						if (identity)
						{
							joined.Points.Add(new PolylineItem(second.Points[i].Point,
								second.Points[i].Bulge * direction));
						}
						else
						{
							joined.Points.Add(new PolylineItem(second.Points[i].Point * second.Transform,
								second.Points[i].Bulge * direction));
						}
					}
					// After the reversal, the old end of the first polyline is the joined
					// polyline's start, and the far end of the second becomes its end; pending
					// nodes that name either end are moved there.
					ChangeIndex(a.PolylineIndex, PathEnd.End, a.PolylineIndex, PathEnd.Start);
					ChangeIndex(b.PolylineIndex, PathEnd.End, a.PolylineIndex, PathEnd.End);
				}
				else if (a.End == PathEnd.End && b.End == PathEnd.Start)
				{
					int direction = Polyline.BulgeDirection(second.Transform);
					int start = 0;
					if (b.Gap < Precision)
					{
						if (identity)
						{
							joined.Points[joined.Points.Count - 1] = new PolylineItem(second.Points[0].Point,
								second.Points[0].Bulge * direction);
						}
						else
						{
							joined.Points[joined.Points.Count - 1] = new PolylineItem(second.Points[0].Point * second.Transform,
								second.Points[0].Bulge * direction);
						}
						start = 1;
					}
					for (int i = start; i < second.Points.Count; ++i)
					{
						if (identity)
						{
							joined.Points.Add(new PolylineItem(second.Points[i].Point,
								second.Points[i].Bulge * direction));
						}
						else
						{
							joined.Points.Add(new PolylineItem(second.Points[i].Point * second.Transform,
								second.Points[i].Bulge * direction));
						}
					}
					ChangeIndex(b.PolylineIndex, PathEnd.End, a.PolylineIndex, PathEnd.End);
				}
				else if (a.End == PathEnd.End && b.End == PathEnd.End)
				{
					// End-to-End: a reversed copy of the second polyline is appended, so its old
					// start becomes the joined polyline's end.
					Polyline reversed = new Polyline(second);
					int reverseDirection = Polyline.BulgeDirection(second.Transform);
					reversed.Reverse();

					int start = 0;
					if (b.Gap < Precision)
					{
						if (identity)
						{
							joined.Points[joined.Points.Count - 1] = new PolylineItem(reversed.Points[0].Point,
							reversed.Points[0].Bulge * reverseDirection);
						}
						else
						{
							joined.Points[joined.Points.Count - 1] = new PolylineItem(reversed.Points[0].Point * second.Transform,
							reversed.Points[0].Bulge * reverseDirection);
						}
						start = 1;
					}

					for (int i = start; i < reversed.Points.Count; ++i)
					{
						if (identity)
						{
							joined.Points.Add(new PolylineItem(reversed.Points[i].Point,
								reversed.Points[i].Bulge * reverseDirection));
						}
						else
						{
							joined.Points.Add(new PolylineItem(reversed.Points[i].Point * second.Transform,
								reversed.Points[i].Bulge * reverseDirection));
						}
					}
					// For example, with pairs (0.End, 1.Start) and (1.End, 2.Start), the node for
					// 1.End is moved to (0, End), so the later join extends polyline 0. A pair
					// that leads back to 0.Start then reaches the same-index branch and closes the
					// loop.
					ChangeIndex(b.PolylineIndex, PathEnd.Start, a.PolylineIndex, PathEnd.End);
				}
				// The absorbed polyline may already have been a join result, so it leaves the
				// updated set and is marked for removal.
				if (UpdatedByIndex.ContainsKey(b.PolylineIndex))
				{
					UpdatedByIndex.Remove(b.PolylineIndex);
				}
				if (!RemovedByIndex.ContainsKey(b.PolylineIndex))
				{
					RemovedByIndex.Add(b.PolylineIndex, second);
				}
				b.PolylineIndex = -1;
			}

			if (!UpdatedByIndex.ContainsKey(a.PolylineIndex))
			{
				UpdatedByIndex.Add(a.PolylineIndex, joined);
			}
			else
			{
				UpdatedByIndex[a.PolylineIndex] = joined;

			}
			// The original object is listed as removed because its slot now holds the new joined
			// polyline.
			Polylines[a.PolylineIndex] = joined;

			if (!RemovedByIndex.ContainsKey(a.PolylineIndex))
			{
				RemovedByIndex.Add(a.PolylineIndex, first);
			}
			a.PolylineIndex = -1;
			return true;
		}

		/// <summary>
		/// Moves the first node that names polyline a's end b so that it names end e of polyline c.
		/// Nothing happens if no node matches.
		/// </summary>
		private void ChangeIndex(int a, PathEnd b, int c, PathEnd e)
		{
			MergeNode f = FindNode(a, b);
			if (null == f)
			{
				return;
			}
			f.PolylineIndex = c;
			f.End = e;
		}

		/// <summary>
		/// Looks at each root, then its subtree depth-first, and returns the first match.
		/// </summary>
		private MergeNode FindNode(int a, PathEnd b)
		{
			foreach (MergeNode c in mergeRoots)
			{
				if (c.PolylineIndex == a && c.End == b)
				{
					return c;
				}
				MergeNode f = c.FindInTree(a, b);
				if (f != null)
				{
					return f;
				}
			}
			return null;
		}
		private class PointNode : ElroBex.Geom.BSP.IBSPItem
		{
			public Point3F Point = Point3F.Undefined;

			public List<NearPoint> Neighbours = null;

			public PointNode(Point3F p)
			{
				Point = p;
				Neighbours = null;
			}

			public bool IsInside(Rect2F r)
			{
				// Point containment uses the BSP tree's own tolerance.
				return r.PointInside(Point, BSPNode.Tolerance);
			}

			public bool RegionInside(Rect2F r)
			{
				// Always reports false.
				return false;
			}
		}
		private struct NearPoint
		{
			public int Index;
			public double Distance;
			public NearPoint(int a, double b)
			{
				Index = a;
				Distance = b;
			}
		}
		private struct PointPair
		{
			public int First;
			public int Second;
			public double Length;
			public double SortKey;

			/// <summary>
			/// Stores the lower index as First, so pairs compare the same way whichever end found
			/// the other.
			/// </summary>
			public PointPair(int a, int b, double c)
			{
				if (a < b)
				{
					First = a;
					Second = b;
				}
				else
				{
					First = b;
					Second = a;
				}
				Length = c;
				SortKey = -1.0;
			}
		}
		private class PointPairComparer : IComparer<PointPair>
		{
			private List<Polyline> polylines;

			private Dictionary<int, double> perimeters;

			public PointPairComparer(List<Polyline> polys)
			{
				polylines = polys;
				perimeters = new Dictionary<int, double>();
			}

			/// <summary>
			/// Pairs with Second equal to 0 sort last. Shorter gaps sort first when they differ by
			/// more than ten times the general tolerance; otherwise the pair whose two polylines
			/// have the larger combined perimeter goes first, and indices break ties.
			/// </summary>
			public int Compare(PointPair a, PointPair b)
			{
				if ((a.Second == 0 && b.Second == 0))
				{
					return 0;
				}
				else if (a.Second == 0)
				{
					return 1;
				}
				else if (b.Second == 0)
				{
					return -1;
				}
				if (Math.Abs(a.Length - b.Length) >
					ElroBexConfig.Defaults.GeneralTolerance * 10f)
				{
					if (a.Length < b.Length)
					{
						return -1;
					}
					if (a.Length > b.Length)
					{
						return 1;
					}
				}

				// PointPair is a struct passed by value, so SortKey is filled on copies;
				// perimeters are kept in the dictionary instead.
				if (a.SortKey < 0)
				{
					a.SortKey = GetPerimeter((a.First >> 1))
						+ GetPerimeter((a.Second >> 1));
				}
				if (b.SortKey < 0)
				{
					b.SortKey = GetPerimeter((b.First >> 1)) +
						GetPerimeter((b.Second >> 1));
				}

				if (a.SortKey == b.SortKey)
				{
					if (a.First == b.First)
					{
						return a.Second.CompareTo(b.Second);
					}
					return a.First.CompareTo(b.First);
				}

				return -a.SortKey.CompareTo(b.SortKey);
			}

			private double GetPerimeter(int a)
			{
				if (perimeters.ContainsKey(a))
				{
					return perimeters[a];
				}
				Polyline P = polylines[a];
				double perimeter = P.GetPerimeter();
				perimeters.Add(a, perimeter);
				return perimeter;
			}
		}
		/// <summary>
		/// A node names one end of one polyline. Gap is the distance to its parent's end and is 0
		/// for roots.
		/// </summary>
		private class MergeNode
		{
			public MergeNode Parent = null;

			public int PolylineIndex = 0;

			public PathEnd End;

			public double Gap = 0f;

			public Point3F Point = Point3F.Undefined;

			public List<MergeNode> Children = null;

			public MergeNode(MergeNode a, int b, PathEnd c, double e, Point3F f)
			{
				Parent = a;
				PolylineIndex = b;
				End = c;
				Gap = e;
				Point = f;
			}

			public MergeNode FindInTree(int a, PathEnd b)
			{
				if (PolylineIndex == a && End == b)
				{
					return this;
				}
				if (null == Children)
				{
					return null;
				}
				foreach (MergeNode c in Children)
				{
					MergeNode f = c.FindInTree(a, b);
					if (f != null)
					{
						return f;
					}
				}
				return null;
			}

			public void AddChild(MergeNode a)
			{
				if (null == Children)
				{
					Children = new List<MergeNode>();
				}
				Children.Add(a);
				a.Parent = this;
			}

			public void RemoveChild(MergeNode a)
			{
				if (null == Children)
				{
					return;
				}
				Children.Remove(a);
				a.Parent = null;
			}
		}
	}
}
