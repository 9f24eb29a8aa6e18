using System;
using System.Windows.Forms;
using ElroBex.Geom;
using ElroBex.UI;

namespace ElroBex.CAD
{
	/// <summary>
	/// Picks one point in the view, snapped to the grid or to objects as the settings say.
	/// CurrentPoint follows the cursor; a click ends the mode with the point (a boxed Point3F)
	/// as ReturnValue. A ConstraintPoint, once set, is the reference for the next pick.
	/// </summary>
	public class PointSelectEditMode : EditMode
	{
		public PointSelectEditMode(ICADView view) : base(view)
		{
			CurrentPoint = Point3F.Undefined;
			ConstraintPoint = Point3F.Undefined;
		}

		public Point3F CurrentPoint { get; protected set; }
		public Point3F ConstraintPoint { get; set; }

		public override bool OnMouseDown(object sender, MouseEventArgs e)
		{
			throw new NotImplementedException();
		}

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
