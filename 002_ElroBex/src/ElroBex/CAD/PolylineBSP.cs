using System;
using System.Linq;
using System.Runtime.CompilerServices;
using ElroBex.Geom;
using ElroBex.Geom.BSP;

namespace ElroBex.CAD
{
    /// <summary>
    /// Represents a BSP tree mapping of a polyline.
    /// </summary>
    [Serializable]
    class PolylineBSP : BSPNode
    {
        public Polyline Poly;
        /// <summary>
        /// Constructs a PolylineBSP object from the supplied polyline.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PolylineBSP(Polyline srcPoly)
            : base()
        {
            Poly = srcPoly;
            Point3F min = Point3F.Undefined;
            // The region must cover the whole outline before any segment is added, so the extrema
            // are read first and the tree bounds set from them.
            Point3F max = Point3F.Undefined;
            srcPoly.GetExtrema(ref min, ref max);
            this.Region.P1 = (Point2F)min;
            this.Region.P2 = (Point2F)max;
            // Runs only after Region is set and Poly assigned, since it reads Poly's segments.
            _Initialise();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _Initialise()
        {
            // Convert the supplied polyline to tagged line segments & add to BSP.
            for (int i = 0; i < Poly.NumSegments; i++)
            {
                object seg = Poly.GetSegment(i);
                if (seg is Line2F)
                {
                    // The tag is the segment index, so a hit in the tree maps back to its place in
                    // the outline.
                    base.AddItem(new BSPTaggedItem<int>((Line2F)seg, i));
                }
                else if (seg is Arc2F)
                {
                    // Arcs are tagged the same way; other segment types are not added.
                    base.AddItem(new BSPTaggedItem<int>((Arc2F)seg, i));
                }
            }
        }
    }
}
