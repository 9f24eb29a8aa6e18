/*
 * A button that draws an EditableProperty's current value instead of text, relying on the
 * property's Editor to render that value.
 */
using OoqrNL8hcpvZlaW0Bg;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PropertyEditorButtons
{
	/// <summary>
	/// Paints the property's value with its Editor over the property's BackColor, then draws a
	/// one-pixel border.
	/// </summary>
	internal class PropertyValueButton : Button
	{
		private EditableProperty property;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PropertyValueButton(EditableProperty property)
		{
			this.property = property;
			base.Cursor = Cursors.Default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle clientRectangle = base.ClientRectangle;
			Brush brush = new SolidBrush(this.property.BackColor);
			e.Graphics.FillRectangle(brush, clientRectangle);
			brush.Dispose();
			this.property.Editor.PaintValue(this.property.Value, e.Graphics, clientRectangle);
			// Width and height are reduced by one because DrawRectangle's outline reaches one
			// pixel past its size, which would otherwise clip the right and bottom edges.
			e.Graphics.DrawRectangle(SystemPens.WindowText, clientRectangle.X, clientRectangle.Y, clientRectangle.Width - 1, clientRectangle.Height - 1);
		}
	}
}
