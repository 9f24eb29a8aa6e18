/*
 * Exposes an attached object through a read-only TagObject getter.
 */
namespace ElroBex.Geom.BSP
{
    public interface IBSPTaggedItem
    {
        object TagObject { get; }
    }
}
