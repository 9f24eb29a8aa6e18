/*
 * Draws a button face that shows a property value as a swatch: the client area is filled with
 * prop.BackColor, prop.Editor paints prop.Value into it, and then an outline is drawn.
 */
namespace Controls
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// A Button control for the colour values
	/// </summary>
	class ColorSwatchButton : Button
	{
		i30tFmVMjFWSGACRHWy.PropertyEditor prop;

		public ColorSwatchButton(i30tFmVMjFWSGACRHWy.PropertyEditor prop)
		{
			this.prop = prop;
			this.Cursor = Cursors.Default;
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			Rectangle cr = this.ClientRectangle;
			Brush bb = new SolidBrush( this.prop.BackColor );
			pevent.Graphics.FillRectangle(bb,cr );
			bb.Dispose();
			prop.Editor.PaintValue(prop.Value, pevent.Graphics, cr);
			// Width-1 and Height-1 keep the right and bottom outline edges inside the client area,
			// because DrawRectangle spans one pixel past the given size.
			pevent.Graphics.DrawRectangle(SystemPens.WindowText,
				cr.X, cr.Y, cr.Width-1, cr.Height-1);
		}
	}
}
