/*
 * Records how two poly segments meet: both segments, a point on each, and whether each is taken
 * reversed. Building one also registers the source of each tagged segment in IgnoreRangeChecks.
 */
using aKUd5AXKegkI5WSWDAH;
using ElroBex.CAD;
using ElroBex.Geom;
using JjOJmbXpKR1XOV0CCla;
using System.Runtime.CompilerServices;

namespace SegmentLinks
{
	internal class PolySegmentJoin : SegmentBase
	{
		public XPolySegment FirstSegment;

		public XPolySegment SecondSegment;

		public Point2F FirstPoint;

		public Point2F SecondPoint;

		public bool FirstReversed;

		public bool SecondReversed;

		/// <summary>
		/// The constructor stores points and reversed flags exactly as given, with no check against
		/// the segments.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PolySegmentJoin(XPolySegment firstSegment, XPolySegment secondSegment, Point2F firstPoint, Point2F secondPoint, bool firstReversed, bool secondReversed)
		{
			this.FirstSegment = firstSegment;
			this.SecondSegment = secondSegment;
			this.FirstPoint = firstPoint;
			this.SecondPoint = secondPoint;
			this.FirstReversed = firstReversed;
			this.SecondReversed = secondReversed;
			// Only a segment whose Tag is a SegmentTag has its source_seg added to IgnoreRangeChecks,
			// with a null value.
			if (firstSegment.Tag is SegmentTag)
			{
				IgnoreRangeChecks.Add(((SegmentTag)firstSegment.Tag).source_seg, null);
			}
			if (secondSegment.Tag is SegmentTag)
			{
				IgnoreRangeChecks.Add(((SegmentTag)secondSegment.Tag).source_seg, null);
			}
		}
	}
}
