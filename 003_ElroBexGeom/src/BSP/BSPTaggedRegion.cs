/*
 * Extends BSPRegion with a typed tag and inherits its rectangle and containment tests unchanged;
 * it does not implement IBSPTaggedItem, so it has no TagObject.
 */
namespace ElroBex.Geom.BSP
{
    #region Using Directives

    #endregion

    public class BSPTaggedRegion<t> : BSPRegion
    {
        public t Tag;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BSPTaggedRegion( Point2F p1, Point2F p2, t tag ) : base(p1,p2)
        {
            Tag = tag;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BSPTaggedRegion( Point3F p1, Point3F p2, t tag ) : this( (Point2F)p1, (Point2F)p2, tag )
        {
        }
    }
}
