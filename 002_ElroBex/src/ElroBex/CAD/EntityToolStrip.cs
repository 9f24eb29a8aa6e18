using System;
using System.Drawing;
using System.Windows.Forms;
using ElroBex.UI;
using ElroBex.Util;

namespace ElroBex.CAD
{
	/// <summary>
	/// The main window's Entity toolbar: the six draw commands of the view's Draw menu, with
	/// that menu's images.
	/// </summary>
	public class EntityToolStrip : ToolStrip
	{
		public EntityToolStrip ()
			: base ()
		{
			_Add ("Polyline", Properties.Resources.poly, Polyline_Click);
			_Add ("Circle", Properties.Resources.circle, Circle_Click);
			_Add ("Points", Properties.Resources.points, Points_Click);
			_Add ("Rectangle", Properties.Resources.square, Rectangle_Click);
			_Add ("Text", Properties.Resources.text, Text_Click);
			_Add ("Arc", Properties.Resources.arc, Arc_Click);
		}

		private void _Add (string text, Image image, EventHandler click)
		{
			ToolStripItem item = this.Items.Add (TextTranslation.Translate (text), image, click);
			item.ToolTipText = item.Text;
			item.ImageTransparentColor = Color.Magenta;
		}

		private void Polyline_Click (object sender, EventArgs e)
		{
			ElroBexUI.MainUI.InsertPolyline ();
		}

		private void Circle_Click (object sender, EventArgs e)
		{
			ElroBexUI.MainUI.InsertCircle ();
		}

		private void Points_Click (object sender, EventArgs e)
		{
			ElroBexUI.MainUI.InsertPoints ();
		}

		private void Rectangle_Click (object sender, EventArgs e)
		{
			ElroBexUI.MainUI.InsertRectangle ();
		}

		private void Text_Click (object sender, EventArgs e)
		{
			ElroBexUI.MainUI.InsertText ();
		}

		private void Arc_Click (object sender, EventArgs e)
		{
			ElroBexUI.MainUI.InsertArc ();
		}
	}
}
