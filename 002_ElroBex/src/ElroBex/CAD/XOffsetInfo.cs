/*
 * Records attached to offset segments, each holding a set of source segments stored as the keys of
 * IgnoreRangeChecks with null values. A plain segment's record holds its own source, a corner
 * overcut's record holds the sources behind its two segments' tags, and a fill arc's record holds
 * its two segments.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ElroBex.CAD
{
	internal class _XOffsetInfo
	{
		public Dictionary<XPolySegment, object> IgnoreRangeChecks;
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected _XOffsetInfo()
		{
			IgnoreRangeChecks = new Dictionary<XPolySegment, object>();
		}
	}

	internal class _XOffsetSegmentInfo : _XOffsetInfo
	{
		public XPolySegment source_seg;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public _XOffsetSegmentInfo(XPolySegment source)
		{
			this.source_seg = source;
			this.IgnoreRangeChecks.Add(source, null);
		}
	}

	internal class _XOffsetCornerOvercutInfo : _XOffsetInfo
	{
		public XPolySegment source_seg1;
		public XPolySegment source_seg2;
		public ElroBex.Geom.Point2F p1;
		public ElroBex.Geom.Point2F p2;
		public bool First;
		public bool VCorner;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public _XOffsetCornerOvercutInfo(XPolySegment seg1,
			XPolySegment seg2,
			ElroBex.Geom.Point2F pt1,
			ElroBex.Geom.Point2F pt2,
			bool first,
			bool vcorner)
		{
			this.source_seg1 = seg1;
			this.source_seg2 = seg2;
			this.p1 = pt1;
			this.p2 = pt2;
			this.First = first;
			this.VCorner = vcorner;
			// A source is added only when the segment's Tag is a plain segment record; other tags
			// add nothing.
			if (seg1.Tag is _XOffsetSegmentInfo)
			{
				this.IgnoreRangeChecks.Add(((_XOffsetSegmentInfo)seg1.Tag).source_seg, null);
			}
			if (seg2.Tag is _XOffsetSegmentInfo)
			{
				this.IgnoreRangeChecks.Add(((_XOffsetSegmentInfo)seg2.Tag).source_seg, null);
			}
		}
	}

	internal class _FillArcInfo : _XOffsetInfo
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public _FillArcInfo(XPolySegment s1, XPolySegment s2)
		{
			try
			{
				if (s1 != null)
				{
					// A segment is added unless it is an arc sweeping π or more.
					if (!(s1 is XPolySegArc)
						|| Math.Abs(((XPolySegArc)s1).Sweep) < Math.PI)
					{
						this.IgnoreRangeChecks.Add(s1, null);
					}
				}
				// Skipping s2 when it is s1 avoids adding the same key twice; any exception from
				// Add is caught and leaves the set as filled so far.
				if (s1 != s2 && s2 != null)
				{
					if (!(s2 is XPolySegArc)
						|| Math.Abs(((XPolySegArc)s2).Sweep) < Math.PI)
					{
						this.IgnoreRangeChecks.Add(s2, null);
					}
				}
			}
			catch (Exception)
			{ }
		}
	}
}
