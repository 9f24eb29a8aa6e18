/*
 * Root BSP node over a polyline: its region is the polyline's extrema, and each line or arc
 * segment is added as an item tagged with its segment index. The proximity checker uses those tags
 * to fetch segments again.
 */
using System;

using ElroBex.CAM;
using ElroBex.CAD;
using ElroBex.UI;
using ElroBex.Util;
using ElroBex.Geom;
using ElroBex.Geom.BSP;

namespace SpatialIndex
{
    [Serializable]
    class PolylineBspNode : BSPNode
    {
        public Polyline SourcePolyline;

        public PolylineBspNode(Polyline srcPoly)
        {
            SourcePolyline = srcPoly;
            Point3F pp1 = Point3F.Undefined;
            Point3F pp2 = Point3F.Undefined;
            srcPoly.GetExtrema(ref pp1, ref pp2);
            Region.P1 = (Point2F)pp1;
            Region.P2 = (Point2F)pp2;
            AddSegments();
        }

        private void AddSegments()
        {
            // Segments other than Line2F or Arc2F are not indexed.
            for (int i = 0; i < SourcePolyline.NumSegments; i++)
            {
                object obj = SourcePolyline.GetSegment(i);
                if (obj is Line2F)
                    AddItem(new BSPTaggedItem<int>((Line2F)obj, i));
                else if (obj is Arc2F)
                    AddItem(new BSPTaggedItem<int>((Arc2F)obj, i));
            }
        }

    }
}
