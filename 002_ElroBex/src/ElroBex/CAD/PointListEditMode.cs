using System;
using System.Collections;
using System.Windows.Forms;
using ElroBex.UI;

namespace ElroBex.CAD
{
	/// <summary>
	/// Collects clicked points (Point3F) in _SelectedPoints through the point picker _emode
	/// until the mode is confirmed; subclasses turn the points into their entity in ReturnOK.
	/// </summary>
	public class PointListEditMode : EditMode
	{
		protected ArrayList _SelectedPoints;
		protected PointSelectEditMode _emode;

		public PointListEditMode(ICADView view) : base(view)
		{
			_SelectedPoints = new ArrayList();
			_emode = new PointSelectEditMode(view);
		}

		/// <summary>
		/// Ends the mode through EditMode.ReturnOK, skipping the subclass's override.
		/// </summary>
		protected void _ReturnBaseOK()
		{
			base.ReturnOK();
		}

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

		/// <summary>
		/// Paints the mode's marks with GDI, for a view that draws without Display3D.
		/// </summary>
		public virtual void OnPaint(PaintEventArgs e)
		{
			throw new NotImplementedException();
		}
	}
}
