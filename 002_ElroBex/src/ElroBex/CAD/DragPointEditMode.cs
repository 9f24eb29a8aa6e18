using System;
using System.Windows.Forms;
using ElroBex.Geom;
using ElroBex.UI;

namespace ElroBex.CAD
{
	/// <summary>
	/// Drags one point from its start position; CurrentPoint follows the mouse, marked with
	/// Icon, and releasing the button ends the mode with the point (a boxed Point3F) as
	/// ReturnValue.
	/// </summary>
	public class DragPointEditMode : EditMode
	{
		private readonly Point3F _StartPoint;
		private readonly bool _Constrained;

		public DragPointEditMode(ICADView view, Point3F start, bool constrained) : base(view)
		{
			_StartPoint = start;
			_Constrained = constrained;
			CurrentPoint = start;
			Icon = Display3DIcons.Dot;
		}

		public Point3F CurrentPoint { get; protected set; }
		public Display3DIcons Icon { get; set; }

		/// <summary>
		/// The point follows the mouse (snapped); when constrained, only along the horizontal or
		/// the vertical through the start, whichever is nearer.
		/// </summary>
		public override bool OnMouseMove(object sender, MouseEventArgs e)
		{
			Point3F p = _ActiveView.GetSnapPoint(e.Location, 8f);
			if (_Constrained)
			{
				if (Math.Abs(p.X - _StartPoint.X) >= Math.Abs(p.Y - _StartPoint.Y))
					p = new Point3F(p.X, _StartPoint.Y, _StartPoint.Z);
				else
					p = new Point3F(_StartPoint.X, p.Y, _StartPoint.Z);
			}
			CurrentPoint = p;
			_ActiveView.RepaintEditMode();
			return true;
		}

		public override bool OnMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return false;
			ReturnValue = CurrentPoint;
			ReturnOK();
			return true;
		}

		/// <summary>
		/// A line from the start to the dragged point, marked with Icon.
		/// </summary>
		public override void OnPaint(ICADView view, Display3D display)
		{
			if (ReturnStatus != ReturnStatusCode.Running)
				return;
			display.ModelTransform = Matrix4x4F.Identity;
			display.LineColor = ElroBexConfig.Defaults.SelectColor;
			display.LineWidth = 1f;
			display.DrawLine(_StartPoint, CurrentPoint);
			display.DrawIcon(CurrentPoint, Icon, 9f);
		}
	}
}
