/*
 * Wraps an XPolySegment and adds it to the inherited IgnoreRangeChecks collection when
 * constructed.
 */
using ElroBex.CAD;
using System.Runtime.CompilerServices;
using MbxMOT5Z5mA9FZLry6T;

namespace SegmentTags
{
    internal class PolySegmentItem : PolySegmentBase
    {
        public XPolySegment Segment;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PolySegmentItem(XPolySegment segment)
        {
            this.Segment = segment;
            this.IgnoreRangeChecks.Add(segment, null);
        }
    }
}
