/*
 * Defines arc bulge directions and a debug trap interface.
 */
namespace ElroBex.Geom
{
    #region Using Directives

    #endregion

    public enum ArcBulgeDirection
    {
        Unknown = 0,
        Right = 1,
        Left = 2,
        Up = 4,
        Down = 8,
        /// <summary>
        /// Each base direction is a distinct bit, so these sums equal bitwise ORs; for example,
        /// UpRight is 4 + 1 = 5.
        /// </summary>
        UpLeft = Up + Left,
        UpRight = Up + Right,
        DownLeft = Down + Left,
        DownRight = Down + Right,
    }

    public interface IDebugTrap
    {
        bool TrapNow();
    }
}
