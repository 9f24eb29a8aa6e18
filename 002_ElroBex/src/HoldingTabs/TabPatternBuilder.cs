/*
 * Builds the segments of one holding tab along a toolpath by crossing the path with two tab edges,
 * one on each side of the tab's position at half of tab width plus tool width. Each hit becomes a
 * segment at height 1. If only one edge hits, a segment from _GetTabLineIntersectionClosestEnd is
 * added as well. The path's closed flag then goes to _CheckOrder, and zero-height copies of the
 * first and last segments bracket the rest.
 */
using System;
using System.Runtime.CompilerServices;
using ElroBex.CAD;
using ElroBex.CAM;
using ElroBex.Geom;
using gfR6K1hh8SDND7J2FJi;
using sttP77hZk1V9FgtOLNa;

namespace HoldingTabs
{
	internal class TabPatternBuilder : TabPatternBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void BuildPattern(HoldingTab tab, Polyline path, double tabWidth, double distance, double toolWidth)
		{
			// The tool's width is added so the cut clears the tab on both sides. For example,
			// tabWidth 4 and toolWidth 6 give totalWidth 10 and put the edges 5 either side of
			// distance.
			double totalWidth = tabWidth + toolWidth;
			double halfWidth = totalWidth / 2.0;
			Line2F line = tab._GetTabEdge(distance, halfWidth);
			PatternSegment segment = tab._GetTabLineIntersection(path, line);
			if (segment != null)
			{
				segment.Height = 1.0;
				segment.W = halfWidth;
				base.Add(segment);
			}
			line = tab._GetTabEdge(distance, -halfWidth);
			segment = tab._GetTabLineIntersection(path, line);
			if (segment != null)
			{
				segment.Height = 1.0;
				segment.W = -halfWidth;
				base.Add(segment);
			}
			if (base.Count == 0)
			{
				return;
			}
			bool closed;
			// Count is exactly 1 here; with no fallback hit the method returns at once, leaving a
			// one-segment pattern.
			if (base.Count <= 1)
			{
				segment = tab._GetTabLineIntersectionClosestEnd(path, totalWidth, distance);
				if (segment == null)
				{
					return;
				}
				segment.Height = 1.0;
				segment.W = halfWidth;
				base.Add(segment);
				closed = path.Closed;
			}
			else
			{
				closed = path.Closed;
			}
			this._CheckOrder(closed);
			// Two edge hits become four segments: ground, raised, raised, ground.
			segment = new PatternSegment(base[0]);
			segment.Height = 0.0;
			base.Insert(0, segment);
			segment = new PatternSegment(base[base.Count - 1]);
			segment.Height = 0.0;
			base.Add(segment);
		}
	}
}
