/*
 * Contract for items that answer two boolean queries against a Rect2F.
 */
namespace ElroBex.Geom.BSP
{
    public interface IBSPItem
    {
        bool IsInside( Rect2F rect );
        bool RegionInside( Rect2F rect );
    }
}
