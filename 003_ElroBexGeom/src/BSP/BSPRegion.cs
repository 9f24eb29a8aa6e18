/*
 * Wraps an axis-aligned rectangle, built from two corner points, as an item the BSP code can test
 * against a query rectangle. Both tests pass the query straight to Rect2F and return its answer
 * unchanged.
 */
namespace ElroBex.Geom.BSP
{
    #region Using Directives

    #endregion

    public class BSPRegion : IBSPItem
    {
        /// <summary>
        /// The field is public and mutable, so assigning a new Rect2F after construction changes
        /// what both tests report.
        /// </summary>
        public Rect2F 		Region;

        #region Constructor

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BSPRegion( Point2F p1, Point2F p2 )
        {
            Region = new Rect2F( p1, p2 );
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BSPRegion( Point3F p1, Point3F p2 ) : this( (Point2F)p1, (Point2F)p2 )
        {
        }

        #endregion

        #region IBSPItem Members

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsInside( Rect2F rect )
        {
            return Region.IsInside( rect );
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RegionInside( Rect2F rect )
        {
            return Region.RegionInside( rect );
        }

        #endregion
    }
}
