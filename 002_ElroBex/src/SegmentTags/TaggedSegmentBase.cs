/*
 * Base for classes that attach an object to each polyline segment, keyed by segment, starting with
 * an empty dictionary.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ElroBex.CAD;

namespace SegmentTags
{
	internal class TaggedSegmentBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected TaggedSegmentBase()
		{
			this.SegmentTags = new Dictionary<XPolySegment, object>();
		}

		public Dictionary<XPolySegment, object> SegmentTags;
	}
}
