/*
 * Answers whether a line or arc comes closer than a given offset to any segment of a stored
 * polyline. When the polyline has more points than BSPNode.MaxNodes, the constructor builds a
 * PolylineBSP once, and later queries walk that tree; otherwise each query loops over every
 * segment index. The tree walk starts at the leaf holding the query's first point, then climbs
 * through the parents, pruning any node whose region the bounding-box test rules out. A per-query
 * dictionary of segment indices keeps a segment tagged in several nodes from being measured twice.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ElroBex.Geom;
using ElroBex.Geom.BSP;

namespace ElroBex.CAD
{
	internal class PolylineTester
	{
		private Polyline _poly = null;
		/// <summary>
		/// Stays null unless the constructor built it; both public range queries check it to choose
		/// the tree search or the linear scan.
		/// </summary>
		private PolylineBSP _bsp = null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PolylineTester(Polyline sourcepoly)
		{
			_poly = sourcepoly;
			// The test is strict, so a polyline with exactly MaxNodes points is still scanned
			// linearly.
			if (_poly.Points.Count > BSPNode.MaxNodes)
			{
				_BuildBSP();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool _BuildBSP()
		{
			_bsp = new PolylineBSP(_poly);
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ArcWithinRange(Arc2F arc, double offset, int segment)
		{
			object o = _poly.GetSegment(segment);
			// An index with no segment counts as out of range, as does a segment that is neither
			// Line2F nor Arc2F.
			if (o == null) return false;

			double dist = double.MaxValue;

			if (o is Line2F)
			{
				arc.NearestPoint((Line2F)o, ref dist, offset);
				// The comparison is strict: a distance equal to offset is out of range.
				if (dist < offset) return true;
			}
			else if (o is Arc2F)
			{
				arc.NearestPoint((Arc2F)o, ref dist, offset);
				if (dist < offset) return true;
			}

			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ArcWithinRange(Arc2F arc, double offset)
		{
			if (_bsp != null)
				return _ArcWithinRangeBSP(arc, offset);

			// Iterate through the segments and compute distance
			for (int cnt = 0; cnt < _poly.Points.Count; ++cnt)
			{
				if (ArcWithinRange(arc, offset, cnt)) return true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool _ArcWithinRangeBSP(Arc2F arc, double offset)
		{
			// Keys are segment indices already measured without a hit; the values are never read.
			Dictionary<int, Object> searched = new Dictionary<int, object>();

			// The search starts at the leaf containing the arc's first point, or at the root when
			// the point lies outside the tree.
			BSPNode node = _bsp.FindEndNode(arc.P1) ?? _bsp;
			Point2F pmin = Point2F.Undefined;
			Point2F pmax = Point2F.Undefined;
			// Fills pmin and pmax, the box that every node's pruning test compares against the
			// node region.
			arc.GetExtrema(ref pmin, ref pmax);
			if (node != null)
			{
				// The start node is passed as its own ignore value, which only skips a child equal
				// to it, so its own items and children are still searched.
				if (_ArcWithinRangeBSPNode(arc, offset, node, searched,
					node, pmin, pmax))
					return true;

				BSPNode child = node;
				// Each ancestor is searched with the child just left as ignore, so the subtree
				// already covered is not walked again.
				for (node = node.Parent; node != null; node = node.Parent)
				{
					if (_ArcWithinRangeBSPNode(arc, offset, node,
						searched, child, pmin, pmax))
						return true;
					child = node;
				}
			}
			return false;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool _ArcWithinRangeBSPNode(Arc2F arc, double offset,
			BSPNode node, Dictionary<Int32, Object> searched,
			BSPNode ignore,
			Point2F pmin, Point2F pmax)
		{
			// Skip nodes whose region lies entirely out of range
			if (!_AreaWithinRange(node, pmin, pmax, offset))
			{
				// no point within the range
				return false;
			}

			if (node.Items != null)
			{
				// compute distance to arc within node
				foreach (BSPTaggedItem<Int32> item in node.Items)
				{
					// The tag holds the segment index that is handed to GetSegment through the
					// per-segment overload.
					int index = item.Tag;
					if (!searched.ContainsKey(index))
					{
						if (this.ArcWithinRange(arc, offset, index))
							return true;
						// Recorded only after a miss, since a hit returns at once and ends the
						// whole query.
						searched.Add(index, null);
					}
				}
			}

			// search child nodes
			if (node.Child != null)
			{
				foreach (BSPNode child in node.Child)
				{
					// Reference comparison; skips the subtree the upward climb came from.
					if (child == ignore) continue;
					if (_ArcWithinRangeBSPNode(arc, offset,
						child, searched, ignore, pmin, pmax))
						return true;
				}
			}

			return false;
		}
	

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool LineWithinRange(Line2F line, double offset, int segment)
		{
			object o = _poly.GetSegment(segment);
			if (o == null) return false;

			double dist = double.MaxValue;

			if (o is Line2F)
			{
				line.NearestPoint((Line2F)o, ref dist, offset);
				if (dist < offset) return true;
			}
			else if (o is Arc2F)
			{
				((Arc2F)o).NearestPoint(line, ref dist, offset);
				if (dist < offset) return true;
			}

			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool LineWithinRange(Line2F line, double offset)
		{
			if (_bsp != null)
				return _LineWithinRangeBSP(line, offset);

			// Iterate through the segments and compute distance
			for (int cnt = 0; cnt < _poly.Points.Count; ++cnt)
			{
				if (LineWithinRange(line, offset, cnt)) return true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool _LineWithinRangeBSP(Line2F line, double offset)
		{
			//-----------------------------------------------------------------
			// search through bsp tree 
			// Get the capture box
			//-----------------------------------------------------------------
			Dictionary<Int32, Object> searched = new Dictionary<int, object>();

			// For a line, the bounding box comes straight from its two endpoints.
			Point2F pmin = new Point2F(Math.Min(line.p1.X, line.p2.X),
				Math.Min(line.p1.Y, line.p2.Y));
			Point2F pmax = new Point2F(Math.Max(line.p1.X, line.p2.X),
				Math.Max(line.p1.Y, line.p2.Y));

			BSPNode node = _bsp.FindEndNode(line.p1) ?? _bsp;
			if (node != null)
			{
				if (_LineWithinRangeBSPNode(line, offset, node, searched,
					node, pmin, pmax))
					return true;

				BSPNode child = node;
				for (node = node.Parent; node != null; node = node.Parent)
				{
					if (_LineWithinRangeBSPNode(line, offset, node,
						searched, child, pmin, pmax))
						return true;
					child = node;
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool _LineWithinRangeBSPNode(Line2F line, double offset,
			BSPNode node, Dictionary<Int32, Object> searched,
			BSPNode ignore,
			Point2F pmin, Point2F pmax)
		{
			// Skip nodes whose region lies entirely out of range
			if (!_AreaWithinRange(node, pmin, pmax, offset))
			{
				// no point within the range
				return false;
			}

			if (node.Items != null)
			{
				// compute distance to line within node
				foreach (BSPTaggedItem<Int32> item in node.Items)
				{
					int index = item.Tag;
					if (!searched.ContainsKey(index))
					{
						if (this.LineWithinRange(line, offset, index))
							return true;
						searched.Add(index, null);
					}
				}
			}

			// search child nodes
			if (node.Child != null)
			{
				foreach (BSPNode child in node.Child)
				{
					if (child == ignore) continue;
					if (_LineWithinRangeBSPNode(line, offset,
						child, searched, ignore, pmin, pmax))
						return true;
				}
			}

			return false;
		}



		/// <summary>
		/// Treats Region.P1 as the lower-left corner and P2 as the upper-right. If the query box is
		/// apart from the region on both axes, the gap is the distance between the nearest corners;
		/// if it is apart on one axis, the gap is taken along that axis only; overlap always
		/// passes. Example: region (0,0)-(10,10) and box (13,14)-(15,16) give p1=(13,14) and
		/// p2=(10,10), a distance of 5, so the node is kept only when threshold exceeds 5.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool _AreaWithinRange(BSPNode node, Point2F pmin,
			Point2F pmax, double threshold)
		{
			//-----------------------------------------------------------------
			// Define upper and lower bounds of where something falling inside
			// the BSPNode may be within range
			//-----------------------------------------------------------------
			Point2F p1 = Point2F.Undefined;
			Point2F p2 = Point2F.Undefined;
			if (pmin.X > node.Region.P2.X)
			{
				if (pmin.Y > node.Region.P2.Y)
				{
					p1 = pmin;
					p2 = node.Region.P2;
				}
				else if (pmax.Y < node.Region.P1.Y)
				{
					// The box is right of and below the region, so its top-left corner is paired
					// with the region's bottom-right corner.
					p1 = new Point2F(pmin.X, pmax.Y);
					p2 = new Point2F(node.Region.P2.X, node.Region.P1.Y);
				}
				else
				{
					// The Y ranges overlap, so only the horizontal gap matters.
					return (pmin.X - node.Region.P2.X) < threshold;
				}
			}
			else if (pmax.X < node.Region.P1.X)
			{
				if (pmin.Y > node.Region.P2.Y)
				{
					// The box is left of and above the region, so its bottom-right corner is
					// paired with the region's top-left corner.
					p1 = new Point2F(pmax.X, pmin.Y);
					p2 = new Point2F(node.Region.P1.X, node.Region.P2.Y);
				}
				else if (pmax.Y < node.Region.P1.Y)
				{
					p1 = pmax;
					p2 = node.Region.P1;
				}
				else
				{
					return (node.Region.P1.X - pmax.X) < threshold;
				}
			}
			else
			{
				if (pmin.Y > node.Region.P2.Y)
				{
					return (pmin.Y - node.Region.P2.Y) < threshold;
				}
				else if (pmax.Y < node.Region.P1.Y)
				{
					return (node.Region.P1.Y - pmax.Y) < threshold;
				}
				else
				{
					// return true. this may not be precise
					return true;
				}
			}
			return Point2F.Distance(p1, p2) < threshold;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SegmentWithinRange(Object o, double offset)
		{
			// Dispatches on the runtime type; null, or a type other than Line2F or Arc2F, gives
			// false.
			if (o == null)
				return false;

			if (o is Line2F)
			{
				if (LineWithinRange((Line2F)o, offset))
					return true;
			}
			else if (o is Arc2F)
			{
				if (ArcWithinRange((Arc2F)o, offset))
					return true;
			}

			return false;
		}
	}


	/// <summary>
	/// Carries a fixed message and has only a parameterless constructor.
	/// </summary>
	public class PolylineSegmentException : Exception
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PolylineSegmentException()
			: base("Invalid polyline segment")
		{

		}
	}

}
