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

		public override bool OnMouseMove(object sender, MouseEventArgs e)
		{
			throw new NotImplementedException();
		}

		public override bool OnMouseUp(object sender, MouseEventArgs e)
		{
			throw new NotImplementedException();
		}

		public override void OnPaint(ICADView view, Display3D display)
		{
			throw new NotImplementedException();
		}
	}
}
