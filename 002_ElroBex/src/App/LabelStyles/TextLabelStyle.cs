/*
 * Holds a label's position, colour and text; colour starts as white.
 */
using System.Drawing.Design;
using ElroBex.Geom;
using ElroBex.UI;

namespace App.LabelStyles
{
	class TextLabelStyle
	{
		#region Fields
		public Point3F Position;
		public System.Drawing.Color Color = System.Drawing.Color.White;
		public string Text;
		#endregion
	}
}
