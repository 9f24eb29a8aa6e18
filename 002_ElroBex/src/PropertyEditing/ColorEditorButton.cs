/*
 * Button that shows the value being edited in place of its usual look. It fills its area with the
 * edit context's back color, then lets the context's editor paint the value over it, and then
 * draws a one-pixel frame.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PropertyEditing
{
	internal class ColorEditorButton : Button
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ColorEditorButton(VRBmC29LSffMVi6yrb.PropertyEditContext context)
		{
			this.editContext = context;
			this.Cursor = Cursors.Default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle clientRectangle = base.ClientRectangle;
			Brush brush = new SolidBrush(this.editContext.BackColor);
			e.Graphics.FillRectangle(brush, clientRectangle);
			brush.Dispose();
			// The value is painted after the fill so it sits on the back color rather than being
			// covered.
			this.editContext.Editor.PaintValue(this.editContext.Value, e.Graphics, clientRectangle);
			// DrawRectangle covers width plus one pixels, so subtracting 1 keeps the right and
			// bottom edges inside the control.
			e.Graphics.DrawRectangle(SystemPens.WindowText, clientRectangle.X, clientRectangle.Y, clientRectangle.Width - 1, clientRectangle.Height - 1);
		}

		private VRBmC29LSffMVi6yrb.PropertyEditContext editContext;
	}
}
