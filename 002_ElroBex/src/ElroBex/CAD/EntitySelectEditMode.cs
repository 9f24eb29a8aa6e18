using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElroBex.Geom;
using ElroBex.UI;

namespace ElroBex.CAD
{
	/// <summary>
	/// Lets the user pick drawing objects; when the mode ends with OK the picks are in the
	/// view's Selection. A left click picks the entity under the mouse (Ctrl adds or removes it),
	/// a drag with the left button picks the visible entities wholly inside the window. Enter
	/// ends the mode with OK, Esc cancels.
	/// </summary>
	public class EntitySelectEditMode : EditMode
	{
		// Below this many pixels of mouse travel a press and release count as a click.
		private const int ClickSize = 4;

		private Point _Start;
		private Point _Current;
		private bool _Dragging;

		public EntitySelectEditMode(ICADView view) : base(view)
		{
		}

		public override bool OnMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return false;
			}
			_Start = e.Location;
			_Current = e.Location;
			_Dragging = true;
			return true;
		}

		public override bool OnMouseMove(object sender, MouseEventArgs e)
		{
			if (!_Dragging)
			{
				return false;
			}
			_Current = e.Location;
			_ActiveView.RepaintEditMode();
			return true;
		}

		public override bool OnMouseUp(object sender, MouseEventArgs e)
		{
			if (!_Dragging || e.Button != MouseButtons.Left)
			{
				return false;
			}
			_Dragging = false;
			_Current = e.Location;
			bool add = (Control.ModifierKeys & Keys.Control) != 0;
			if (Math.Abs(_Current.X - _Start.X) <= ClickSize && Math.Abs(_Current.Y - _Start.Y) <= ClickSize)
			{
				SelectAtPoint(_Start, add);
			}
			else
			{
				SelectInWindow(Rectangle.FromLTRB(Math.Min(_Start.X, _Current.X), Math.Min(_Start.Y, _Current.Y),
					Math.Max(_Start.X, _Current.X), Math.Max(_Start.Y, _Current.Y)), add);
			}
			_ActiveView.RefreshView();
			return true;
		}

		private void SelectAtPoint(Point p, bool add)
		{
			EntityTestResult hit = _ActiveView.GetEntityAtViewPoint(p);
			Entity ent = hit != null ? hit.Entity : null;
			if (!add)
			{
				_ActiveView.ClearSelections();
				if (ent != null)
				{
					_ActiveView.Select(ent);
				}
			}
			else if (ent != null)
			{
				if (_ActiveView.IsSelected(ent))
				{
					List<object> rest = new List<object>(_ActiveView.Selection);
					rest.Remove(ent);
					_ActiveView.ClearSelections();
					_ActiveView.SelectObjects(rest.ToArray());
				}
				else
				{
					_ActiveView.Select(ent);
				}
			}
		}

		/// <summary>
		/// Picks the entities of visible layers whose extent lies wholly inside the screen
		/// rectangle.
		/// </summary>
		private void SelectInWindow(Rectangle r, bool add)
		{
			if (!add)
			{
				_ActiveView.ClearSelections();
			}
			CADFile doc = _ActiveView.CADFile;
			if (doc == null)
			{
				return;
			}
			List<Entity> inside = new List<Entity>();
			foreach (Layer layer in doc.Layers)
			{
				if (!layer.Visible)
				{
					continue;
				}
				foreach (Entity ent in layer.Entities)
				{
					Point3F min = Point3F.Undefined;
					Point3F max = Point3F.Undefined;
					ent.GetExtrema(ref min, ref max);
					if (min.IsUndefined || max.IsUndefined)
					{
						continue;
					}
					bool all = true;
					foreach (Point3F corner in new Point3F[] {
						new Point3F(min.X, min.Y, min.Z), new Point3F(max.X, min.Y, min.Z),
						new Point3F(min.X, max.Y, min.Z), new Point3F(max.X, max.Y, min.Z),
						new Point3F(min.X, min.Y, max.Z), new Point3F(max.X, min.Y, max.Z),
						new Point3F(min.X, max.Y, max.Z), new Point3F(max.X, max.Y, max.Z) })
					{
						PointF s = _ActiveView.DrawingToScreen(corner);
						if (s.X < r.Left || s.X > r.Right || s.Y < r.Top || s.Y > r.Bottom)
						{
							all = false;
							break;
						}
					}
					if (all)
					{
						inside.Add(ent);
					}
				}
			}
			_ActiveView.Select(inside);
		}

		/// <summary>
		/// Draws the selection window while the mouse is dragged.
		/// </summary>
		public override void OnPaint(ICADView view, Display3D display)
		{
			if (!_Dragging || _Start == _Current)
			{
				return;
			}
			Point3F a = view.ScreenToDrawing(_Start);
			Point3F b = view.ScreenToDrawing(new PointF(_Current.X, _Start.Y));
			Point3F c = view.ScreenToDrawing(_Current);
			Point3F d = view.ScreenToDrawing(new PointF(_Start.X, _Current.Y));
			display.LineColor = Color.Gray;
			display.LineWidth = 1f;
			display.DrawLine(a, b);
			display.DrawLine(b, c);
			display.DrawLine(c, d);
			display.DrawLine(d, a);
		}
	}
}
