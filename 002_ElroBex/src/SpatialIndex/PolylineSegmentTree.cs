using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.Geom.BSP;

namespace SpatialIndex
{
    /// <summary>
    /// Spatial index over a polyline's segments; each stored item carries its segment index so hits
    /// map back to the source polyline.
    /// </summary>
    [Serializable]
    internal class PolylineSegmentTree : BSPNode
    {
        public Polyline SourcePolyline;
        public PolylineSegmentTree(Polyline polyline)
        {
            SourcePolyline = polyline;
            Point3F point3F = Point3F.Undefined;
            Point3F point3F2 = Point3F.Undefined;
            // Tree bounds come from the polyline's extrema and must be set before AddSegments
            // inserts items.
            polyline.GetExtrema(ref point3F, ref point3F2);
            base.Region.P1 = (Point2F)point3F;
            base.Region.P2 = (Point2F)point3F2;
            AddSegments();
        }

        private void AddSegments()
        {
            for (int i = 0; i < SourcePolyline.NumSegments; i++)
            {
                object segment = SourcePolyline.GetSegment(i);
                // Only lines and arcs are indexed; any other segment kind is skipped.
                if (segment is Line2F)
                {
                    base.AddItem(new BSPTaggedItem<int>((Line2F)segment, i));
                }
                else if (segment is Arc2F)
                {
                    base.AddItem(new BSPTaggedItem<int>((Arc2F)segment, i));
                }
            }
        }
    }
}
