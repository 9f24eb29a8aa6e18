/*
 * A WinForms button painted either as a combo-box drop-down arrow or as three small dots. Pressing
 * and releasing the left mouse button toggles a pressed flag that selects the pushed arrow look.
 * SetShowDots switches between the two styles, and each change triggers a repaint.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DropDownButtons
{
	internal class DropDownArrowButton : Button
	{
		private bool showDots;

		/// <summary>
		/// Set only between a left-button press and its release, and read only when the arrow, not
		/// the dots, is drawn.
		/// </summary>
		private bool pressed;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DropDownArrowButton()
		{
			base.SetStyle(ControlStyles.Selectable, true);
			this.BackColor = SystemColors.Control;
			this.ForeColor = SystemColors.ControlText;
			this.TabStop = false;
			base.IsDefault = false;
			this.showDots = false;
			base.Cursor = Cursors.Default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetShowDots()
		{
			return this.showDots;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetShowDots(bool value)
		{
			this.showDots = value;
			base.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
			{
				this.pressed = true;
				base.Invalidate();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Left)
			{
				this.pressed = false;
				base.Invalidate();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			Rectangle clientRectangle = base.ClientRectangle;
			if (this.showDots)
			{
				base.OnPaint(e);
				// Dots are 2x2 squares 4 pixels apart, spanning 10 pixels, so starting 5 left of
				// center centers them; e.g. width 20 gives x 5, 9, 13 on a row 5 pixels above the
				// bottom.
				int num = clientRectangle.X + clientRectangle.Width / 2 - 5;
				int num2 = clientRectangle.Bottom - 5;
				Brush brush = new SolidBrush((!this.Enabled) ? SystemColors.GrayText : SystemColors.ControlText);
				graphics.FillRectangle(brush, num, num2, 2, 2);
				graphics.FillRectangle(brush, num + 4, num2, 2, 2);
				graphics.FillRectangle(brush, num + 8, num2, 2, 2);
				brush.Dispose();
				return;
			}
			// Arrow mode skips base painting entirely, and disabled wins over pressed, so a
			// disabled button never shows pushed.
			ControlPaint.DrawComboButton(graphics, base.ClientRectangle, (!this.Enabled) ? ButtonState.Inactive : ((!this.pressed) ? ButtonState.Normal : ButtonState.Pushed));
		}
	}
}
