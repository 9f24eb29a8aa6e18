/*
 * Plain holder for a text string, its 3D origin point and a colour that defaults to white.
 */
using ElroBex.CAM;
using ElroBex.CAD;
using ElroBex.UI;
using ElroBex.Util;
using ElroBex.Geom;
using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace TextStyling
{
    class TextStyle
    {
        public string Text;
        public Point3F Origin = default(Point3F);
        public Color Color = Color.White;
    }

}
