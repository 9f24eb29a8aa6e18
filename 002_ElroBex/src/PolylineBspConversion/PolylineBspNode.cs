/*
 * Wraps a polyline as a BSP node: the constructor records the polyline, sets the node's region
 * from its extrema, then adds each line or arc segment as an item tagged with its segment index.
 */
namespace PolylineBspConversion
{
    [System.Serializable]
    internal class PolylineBspNode : ElroBex.Geom.BSP.BSPNode
    {
        public ElroBex.CAD.Polyline SourcePolyline;

        public PolylineBspNode(ElroBex.CAD.Polyline srcPoly)
        {
            SourcePolyline = srcPoly;
            ElroBex.Geom.Point3F min = ElroBex.Geom.Point3F.Undefined;
            ElroBex.Geom.Point3F max = ElroBex.Geom.Point3F.Undefined;
            // Both points start as Undefined and are filled in by GetExtrema before being cast to
            // 2D for the region.
            srcPoly.GetExtrema(ref min, ref max);
            Region.P1 = (ElroBex.Geom.Point2F)min;
            Region.P2 = (ElroBex.Geom.Point2F)max;
            AddSegments();
        }

        private void AddSegments()
        {
            for (int index = 0; index < SourcePolyline.NumSegments; index++)
            {
                object segment = SourcePolyline.GetSegment(index);
                // Segments that are neither lines nor arcs are skipped, so tags may not be
                // contiguous.
                if (segment is ElroBex.Geom.Line2F)
                {
                    // The tag is the segment index, so an item can be traced back to its segment
                    // in SourcePolyline.
                    base.AddItem(new ElroBex.Geom.BSP.BSPTaggedItem<int>((ElroBex.Geom.Line2F)segment, index));
                }
                else if (segment is ElroBex.Geom.Arc2F)
                {
                    base.AddItem(new ElroBex.Geom.BSP.BSPTaggedItem<int>((ElroBex.Geom.Arc2F)segment, index));
                }
            }
        }
    }
}
