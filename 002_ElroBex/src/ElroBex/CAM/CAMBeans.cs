using System.Windows.Forms;
using ElroBex.CAM;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.UI;
using ElroBex;

namespace ElroBex.CAM
{
    public enum ProfileMethods
    {
        FrontFace = 1,
        BackFace = 2,
        FrontMold = 3,
        BackMold = 4
    }
}

namespace ElroBex.CAM
{
    /// <summary>
    /// Defines the finishing style to be used in surface machining operations.
    /// </summary>
    public enum SurfaceStyle
    {
        /// <summary>
        /// Standard finishing approach.
        /// </summary>
        Finishing,
        /// <summary>
        /// Use roughing method.
        /// </summary>
        Roughing
    }
}
