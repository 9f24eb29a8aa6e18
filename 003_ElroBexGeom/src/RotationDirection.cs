/*
 * Rotation sense: CW and CCW have opposite signs, Unknown is zero.
 */
namespace ElroBex.Geom
{
    public enum RotationDirection
    {
        CW = -1,
        Unknown = 0,
        CCW = 1
    }
}
