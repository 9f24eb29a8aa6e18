using System.Collections.Generic;
using ElroBex.CAD;


namespace PolylineSegments
{
	/// <summary>
	/// Maps each polyline segment to arbitrary extra data; construction only through subclasses.
	/// </summary>
	internal class SegmentTagStore
	{
		public Dictionary<XPolySegment, object> SegmentTags;

		protected SegmentTagStore()
		{
			SegmentTags = new Dictionary<XPolySegment, object>();
		}
	}
}
