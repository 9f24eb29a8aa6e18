/*
 * Lets the user pick a sequence of points for a new polyline, building on the point list kept by
 * PointListEditMode. While running, both paint paths draw a rubber-band line from the picked
 * points to the current cursor point, back to the first point when Shift is held, using the active
 * layer's colour and pen width. The C key or a middle click finishes via ReturnOK, which turns two
 * or more points into a Polyline and cancels otherwise. Repeat resets the state so another
 * polyline can be drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ElroBex.Geom;
using ElroBex.UI;
using ElroBex.Values;

namespace ElroBex.CAD
{
	/// <summary>
	/// Edit mode for generating a polyline.
	/// </summary>
	public class PolylineEditMode : PointListEditMode
	{
		bool _closed;
		/// <summary>
		/// True from the first Shift key-down until Shift is released, so repeated key-down events
		/// don't repaint again.
		/// </summary>
		bool _overrideSnap;
		double _LastDist;

		public PolylineEditMode(UI.ICADView iv) : base (iv)
		{
			Prompt = "Enter points then press enter, (c)lose or esc"; 
		}

		#region Drawing
		public override void OnPaint(UI.ICADView iv, UI.Display3D d3d)
		{
			if (ReturnStatus != ReturnStatusCode.Running)
				return;
			if (_SelectedPoints.Count > 0) {
				// Shift counts as held when the value shifted right by 16 bits is nonzero, and the
				// preview then closes back to the first point.
				bool closing = (ElroBexUI.GetKeyState (Keys.ShiftKey)>>16) != 0;
				
				// Example: 3 picked points plus the cursor give 4 vertices, or 5 when closing.
				Point3FArray p = new Point3FArray();
				p.AddRange((Point3F[])_SelectedPoints.ToArray(typeof(Point3F)));
				p.Add(_emode.CurrentPoint);
				if (closing)
					p.Add(p[0]);
				Layer lyr = _ActiveView.CADFile.ActiveLayer;
				d3d.LineColor = lyr.Color;
				d3d.LineWidth = lyr.PenWidth;
				d3d.Transform = iv.ViewTransform;
				d3d.DrawLines(p);
			}
			base.OnPaint (iv, d3d);
		}

		public override void OnPaint(PaintEventArgs e)
		{
			if (ReturnStatus != ReturnStatusCode.Running)
				return;
			if (_SelectedPoints.Count > 0) {
				bool closing = (ElroBexUI.GetKeyState (Keys.ShiftKey)>>16) != 0;
				
				// Sized exactly for the loop below: picked points, plus the cursor, plus one more
				// if closing (3 picked gives 4 or 5).
				PointF[] p = new PointF[_SelectedPoints.Count + (closing?2:1)];
				int i = 0;
				foreach (Point3F p3 in _SelectedPoints) {
					p[i++] = _ActiveView.DrawingToScreen (p3);
				}
				p[i++] = _ActiveView.DrawingToScreen (_emode.CurrentPoint);
				if (closing)
					p[i++] = p[0];
				e.Graphics.Transform = _ActiveView.GetGraphicsTransformMatrix();
				Layer lyr = _ActiveView.CADFile.ActiveLayer;
				using (Pen pen = new Pen (lyr.Color, lyr.PenWidth)) {
					e.Graphics.DrawLines (pen, p);
				}
			}
			base.OnPaint (e);
		}
		#endregion

		public override void ReturnOK ()
		{
			// Fewer than two points can't form a segment, so the mode reports Cancelled instead of
			// returning a value.
			if (_SelectedPoints.Count > 1) {
				Polyline pl = new Polyline (_SelectedPoints.Count);
				int i = 0;
				foreach (Point3F p in _SelectedPoints) {
					pl.Points[i++] = new PolylineItem (p);
				}

                // Lets the polyline decide whether it is closed, within the configured general
                // tolerance, for example after C appended the first point again.
                pl.CheckForClosed(ElroBexConfig.Defaults.GeneralTolerance);

				ReturnValue = pl;
				_ReturnBaseOK ();
			} else {
				ReturnStatus = ReturnStatusCode.Cancelled;
			}
		}

		public override bool OnKeyDown (object sender, KeyEventArgs e)
		{
			if (e.Modifiers == Keys.None) {
				if (e.KeyCode == Keys.C) {
					// The first point is appended only with more than two points, so a closed
					// shape has at least three distinct corners; with two points C finishes an
					// open polyline.
					if (_SelectedPoints.Count > 2) {
						Point3F p3 = (Point3F)_SelectedPoints[0];
						_SelectedPoints.Add (p3);
					}
					ReturnOK ();
				}
			} else {
				// Only keys with modifiers reach this branch. The first Shift press is consumed
				// here without calling the base, and later ones fall through to the base.
				if (!_overrideSnap) {
					if (e.Shift || e.KeyCode == Keys.ShiftKey) {
						_overrideSnap = true;
						_ActiveView.RepaintEditMode ();
						e.Handled = true;
						return true;
					}
				}
			}
			return base.OnKeyDown (sender, e);
		}

		public override bool OnKeyUp (object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Shift release always clears the flag and repaints, but still passes the key on to
			// the base.
			if (e.Shift || e.KeyCode == Keys.ShiftKey) {
				_overrideSnap = false;
				_ActiveView.RepaintEditMode ();
				e.Handled = true;
			}
			return base.OnKeyUp (sender, e);
		}

		public override bool OnMouseWheel (System.Windows.Forms.MouseEventArgs e)
		{
			return base.OnMouseWheel (e);
		}

        public override bool OnMouseDown(object sender, MouseEventArgs e)
		{
			// A middle click finishes the polyline, closing it when Shift is held and more than
			// two points exist, and returns false without calling the base.
			if (e.Button == MouseButtons.Middle) {
				if ((ElroBexUI.GetKeyState (Keys.ShiftKey)>>16) != 0 && _SelectedPoints.Count > 2) {
					Point3F p3 = (Point3F)_SelectedPoints[0];
					_SelectedPoints.Add (p3);
				}
				ReturnOK ();
				return false;
			}
			return base.OnMouseDown(sender, e);
		}

        public override bool OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            return base.OnMouseMove(sender, e);
        }

		/// <summary>
		/// Clears the points, value and status back to Running so the same mode can collect another
		/// polyline, and returns true to accept the repeat.
		/// </summary>
		public override bool Repeat ()
		{
			_SelectedPoints.Clear ();
			ReturnValue = null;
			ReturnStatus = ReturnStatusCode.Running;
			return true;
		}
	}
}
