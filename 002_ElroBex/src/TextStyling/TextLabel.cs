/*
 * Holds a text string with a 3D position and a drawing color that defaults to white.
 */
using System.Drawing;
using System.Windows.Forms;
using ElroBex.UI;
using ElroBex.Geom;
using ElroBex.Values;
using ElroBex.CAD;
using ElroBex;


namespace TextStyling
{
	internal class TextLabel
	{
		public string Text;
		public Point3F Position = new Point3F();
		public Color Color = Color.White;
	}
}
