/*
 * Holds a polygon's vertices in one Point2F array, and NumPoints is that array's length.
 */
namespace ElroBex.Geom {
    public class Polygon2 {
        public Point2F[] P;

        public int NumPoints {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => P.Length;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Polygon2() {
            // The array is empty rather than null, so a new polygon's NumPoints is 0.
            P = new Point2F[0];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Polygon2(Point2F[] points) {
            // Keeps the caller's array itself, so later changes to that array show in P.
            P = points;
        }
    }
}
