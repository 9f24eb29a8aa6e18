/*
 * Groups one outer Polygon2 with an array of hole polygons, and the three constructors differ only
 * in which of these the caller supplies.
 */
namespace ElroBex.Geom {
    // Region delimited by a outer boundary, with possible holes
    public class PolygonRegion2 {
        public Polygon2 Outer;
        public Polygon2[] Holes;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PolygonRegion2() {
            // A default region has an empty outer polygon with zero points and no holes, so
            // neither field starts null.
            Outer = new Polygon2();
            Holes = new Polygon2[0];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PolygonRegion2(Polygon2 outer, Polygon2[] holes) {
            Outer = outer;
            Holes = holes;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PolygonRegion2(Polygon2 outer) {
            Outer = outer;
            // An outline-only region gets an empty Holes array, so Holes.Length is 0 rather than
            // null.
            Holes = new Polygon2[0];
        }
    }
}
