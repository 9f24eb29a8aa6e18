using System;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// One segment of an XPolyline, linked to its neighbours; the first segment has no
	/// PrevSegment and the last no NextSegment, also on a closed XPolyline.
	/// </summary>
	public class XPolySegment
	{
		public XPolySegment NextSegment;
		public XPolySegment PrevSegment;
		public object Tag;
		public double Length;

		/// <summary>
		/// Unit normal at the parametric position t (0 = start, 1 = end) of the segment.
		/// </summary>
		public virtual Vector2F ParaNormal(double t)
		{
			throw new NotImplementedException();
		}
	}
}
