using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ElroBex.Geom;
using ElroBex.UI;

namespace ElroBex.CAD
{
	/// <summary>
	/// Picks one point in the view, snapped to the grid or to objects as the settings say.
	/// CurrentPoint follows the cursor; a click ends the mode with the point (a boxed Point3F)
	/// as ReturnValue. A ConstraintPoint, once set, is the reference for the next pick.
	/// A point may also be typed: "x,y" or "x,y,z", or "@dx,dy" from the ConstraintPoint, then
	/// Enter (or a right click). Enter or a right click with nothing typed ends the mode with OK
	/// and no point (ReturnValue null); Escape cancels.
	/// </summary>
	public class PointSelectEditMode : EditMode
	{
		// Pixels within which the mouse snaps to an object point.
		private const float SnapTolerance = 8f;

		private string _Typed = string.Empty;

		public PointSelectEditMode(ICADView view) : base(view)
		{
			CurrentPoint = Point3F.Undefined;
			ConstraintPoint = Point3F.Undefined;
		}

		public Point3F CurrentPoint { get; protected set; }
		public Point3F ConstraintPoint { get; set; }

		/// <summary>
		/// What was typed so far of a point.
		/// </summary>
		public string TypedText
		{
			get { return _Typed; }
		}

		private void _Pick(Point3F p)
		{
			_Typed = string.Empty;
			CurrentPoint = p;
			ReturnValue = p;
			ReturnOK();
		}

		/// <summary>
		/// Ends with the typed point, or with no point when nothing (or nothing readable) was
		/// typed.
		/// </summary>
		private void _Confirm()
		{
			Point3F p = ParsePoint(_Typed, ConstraintPoint);
			if (!p.IsUndefined)
			{
				_Pick(p);
				return;
			}
			_Typed = string.Empty;
			ReturnValue = null;
			ReturnOK();
		}

		/// <summary>
		/// Reads "x,y", "x,y,z" or "@dx,dy[,dz]" (relative to reference) with '.' as the decimal
		/// point; Point3F.Undefined when the text does not read so.
		/// </summary>
		public static Point3F ParsePoint(string text, Point3F reference)
		{
			text = (text ?? string.Empty).Trim();
			bool relative = text.StartsWith("@");
			if (relative)
				text = text.Substring(1);
			string[] parts = text.Split(',');
			if (parts.Length < 2 || parts.Length > 3)
				return Point3F.Undefined;
			double[] v = new double[3];
			for (int i = 0; i < parts.Length; i++)
			{
				if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v[i]))
					return Point3F.Undefined;
			}
			if (relative)
			{
				if (reference.IsUndefined)
					reference = new Point3F(0, 0, 0);
				return new Point3F(reference.X + v[0], reference.Y + v[1], reference.Z + v[2]);
			}
			return new Point3F(v[0], v[1], v[2]);
		}

		public override bool OnMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				_Pick(_ActiveView.GetSnapPoint(e.Location, SnapTolerance));
				return true;
			}
			if (e.Button == MouseButtons.Right)
			{
				_Confirm();
				return true;
			}
			return false;
		}

		public override bool OnMouseMove(object sender, MouseEventArgs e)
		{
			CurrentPoint = _ActiveView.GetSnapPoint(e.Location, SnapTolerance);
			_ActiveView.RepaintEditMode();
			return true;
		}

		public override bool OnMouseUp(object sender, MouseEventArgs e)
		{
			// The pick was made on the press; the release belongs to it.
			return e.Button == MouseButtons.Left || e.Button == MouseButtons.Right;
		}

		/// <summary>
		/// Digits, '.', ',', '-' and '@' build a typed point (Backspace takes one back); Enter
		/// ends with it, Escape cancels.
		/// </summary>
		public override bool OnKeyDown(object sender, KeyEventArgs e)
		{
			char c = _KeyChar(e);
			if (c != '\0')
			{
				_Typed += c;
				_ShowTyped();
				return true;
			}
			if (e.KeyCode == Keys.Back)
			{
				if (_Typed.Length > 0)
					_Typed = _Typed.Substring(0, _Typed.Length - 1);
				_ShowTyped();
				return true;
			}
			if (e.KeyCode == Keys.Enter)
			{
				_Confirm();
				return true;
			}
			return base.OnKeyDown(sender, e);
		}

		private static char _KeyChar(KeyEventArgs e)
		{
			Keys k = e.KeyCode;
			if (k >= Keys.D0 && k <= Keys.D9 && !e.Shift)
				return (char)('0' + (k - Keys.D0));
			if (k >= Keys.NumPad0 && k <= Keys.NumPad9)
				return (char)('0' + (k - Keys.NumPad0));
			if (k == Keys.D2 && e.Shift)
				return '@';
			switch (k)
			{
				case Keys.OemPeriod:
				case Keys.Decimal:
					return '.';
				case Keys.Oemcomma:
					return ',';
				case Keys.OemMinus:
				case Keys.Subtract:
					return '-';
			}
			return '\0';
		}

		/// <summary>
		/// The typed text goes where the coordinates of the mouse are shown.
		/// </summary>
		private void _ShowTyped()
		{
			if (ElroBexUI.StatusBarCoordinates != null)
				ElroBexUI.StatusBarCoordinates.Text = "> " + _Typed;
		}

		/// <summary>
		/// A cross at the point the mouse snaps to.
		/// </summary>
		public override void OnPaint(ICADView view, Display3D display)
		{
			if (ReturnStatus != ReturnStatusCode.Running || CurrentPoint.IsUndefined)
				return;
			display.ModelTransform = Matrix4x4F.Identity;
			display.LineColor = ElroBexConfig.Defaults.SelectColor;
			display.DrawIcon(CurrentPoint, Display3DIcons.Cross, 9f);
		}
	}
}
