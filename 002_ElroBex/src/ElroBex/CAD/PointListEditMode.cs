using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ElroBex.Geom;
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

		/// <summary>
		/// Takes the point the picker ended with, if any, and sets the picker going again.
		/// </summary>
		private bool _TakePoint(bool used)
		{
			if (_emode.ReturnStatus == ReturnStatusCode.OK)
			{
				if (_emode.ReturnValue is Point3F)
				{
					Point3F p = (Point3F)_emode.ReturnValue;
					_SelectedPoints.Add(p);
					_emode.ConstraintPoint = p;
					_ActiveView.AddSnapPoint(p);
				}
				_emode.ReturnValue = null;
				_emode.ReturnStatus = ReturnStatusCode.Running;
				_ActiveView.RepaintEditMode();
			}
			else if (_emode.ReturnStatus == ReturnStatusCode.Cancelled)
			{
				ReturnCancel();
			}
			return used;
		}

		/// <summary>
		/// A left click adds the point under the mouse, a right click ends the mode like Enter.
		/// </summary>
		public override bool OnMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				ReturnOK();
				return true;
			}
			if (e.Button != MouseButtons.Left)
			{
				return false;
			}
			return _TakePoint(_emode.OnMouseDown(sender, e));
		}

		public override bool OnMouseMove(object sender, MouseEventArgs e)
		{
			return _emode.OnMouseMove(sender, e);
		}

		public override bool OnMouseUp(object sender, MouseEventArgs e)
		{
			return _emode.OnMouseUp(sender, e);
		}

		/// <summary>
		/// Typed points go to the picker; Enter with nothing typed ends the mode, Escape cancels.
		/// </summary>
		public override bool OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape || (e.KeyCode == Keys.Enter && _emode.TypedText.Length == 0))
			{
				return base.OnKeyDown(sender, e);
			}
			return _TakePoint(_emode.OnKeyDown(sender, e));
		}

		/// <summary>
		/// The points taken so far and the point the mouse snaps to.
		/// </summary>
		public override void OnPaint(ICADView view, Display3D display)
		{
			if (ReturnStatus != ReturnStatusCode.Running)
			{
				return;
			}
			display.ModelTransform = Matrix4x4F.Identity;
			display.LineColor = ElroBexConfig.Defaults.SelectColor;
			foreach (Point3F p in _SelectedPoints)
			{
				display.DrawIcon(p, Display3DIcons.Square, 7f);
			}
			_emode.OnPaint(view, display);
		}

		/// <summary>
		/// Paints the mode's marks with GDI, for a view that draws without Display3D.
		/// </summary>
		public virtual void OnPaint(PaintEventArgs e)
		{
			if (ReturnStatus != ReturnStatusCode.Running || _emode.CurrentPoint.IsUndefined)
			{
				return;
			}
			PointF c = _ActiveView.DrawingToScreen(_emode.CurrentPoint);
			using (Pen pen = new Pen(ElroBexConfig.Defaults.SelectColor, 1f))
			{
				e.Graphics.DrawLine(pen, c.X - 4f, c.Y - 4f, c.X + 4f, c.Y + 4f);
				e.Graphics.DrawLine(pen, c.X - 4f, c.Y + 4f, c.X + 4f, c.Y - 4f);
			}
		}
	}
}
