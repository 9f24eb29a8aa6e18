/*
 * Builds a SegmentSetBase and adds up to two segments to IgnoreRangeChecks. Non-arc segments are
 * always added, and arcs are added only when their absolute sweep is below π.
 */
namespace Geometry
{
	using System;
	using ElroBex.CAD;
	using fOZkny5eRoVig8DQX5;

	internal class SegmentTracker : SegmentSetBase
	{
		public SegmentTracker( XPolySegment l1, XPolySegment l2 ) : base()
		{
			try
			{
				if ( l1 != null )
				{
					if ( !( l1 is ElroBex.CAD.XPolySegArc ) 
						|| Math.Abs( ((ElroBex.CAD.XPolySegArc)l1).Sweep )
						< Math.PI )
					{
						IgnoreRangeChecks.Add( l1, null );
					}
				}
				// The l1 != l2 test stops the same segment from being added twice.
				if ( l1 != l2 && l2 != null )
				{
					if ( !( l2 is ElroBex.CAD.XPolySegArc ) 
						|| Math.Abs( ((ElroBex.CAD.XPolySegArc)l2).Sweep )
						< Math.PI )
					{
						IgnoreRangeChecks.Add( l2, null );
					}
				}
			}
			catch(Exception)
			{}
		}
	}
}
