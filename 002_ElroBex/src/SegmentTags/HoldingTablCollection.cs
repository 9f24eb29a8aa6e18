using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.UI;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SegmentTags
{
    /// <summary>
    /// Holds data attached to single polyline segments.
    /// </summary>
    internal class HoldingTablCollection
    {
        /// <summary>
        /// The data kept for each segment.
        /// </summary>
        public Dictionary<XPolySegment, object> SegmentData;

        /// <summary>
        /// Protected, so instances come only from derived classes, which share one segment map.
        /// </summary>
        protected HoldingTablCollection()
        {
            // Starts empty so lookups never meet a null dictionary.
            SegmentData = new Dictionary<XPolySegment, object>();
        }
    }
}
