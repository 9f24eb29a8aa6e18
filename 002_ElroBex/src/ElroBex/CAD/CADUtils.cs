using System;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// Draw menu shapes, fillet and entity editing.
	/// </summary>
	public static class CADUtils
	{
		/// <summary>
		/// Rounds the corners between straight segments of the selected polylines with the asked
		/// radius.
		/// </summary>
		public static void Fillet()
		{
			ElroBex.UI.ICADView view = ElroBex.UI.ElroBexUI.MainUI.ActiveView;
			if (view.SelectedEntities.Length == 0)
			{
				ThisApplication.MsgBox(ElroBex.Util.TextTranslation.Resource("SELECT_OBJECTS_FIRST"));
				return;
			}
			object value = ThisApplication.PromptForValue("Fillet", "Radius", typeof(double));
			if (value == null)
			{
				return;
			}
			double radius = Convert.ToDouble(value);
			PolylineUtils._InPlace(view, "Fillet", p => Fillet(p, radius) > 0);
		}

		/// <summary>
		/// Replaces each corner between two straight segments by an arc of the radius tangent to
		/// both; corners whose arc would need more than half of either segment stay. Returns the
		/// number of corners rounded.
		/// </summary>
		public static int Fillet(Polyline p, double radius)
		{
			int n = p.Points.Count;
			if (radius <= 0.0 || n < 3)
			{
				return 0;
			}
			PolylineItemList result = new PolylineItemList();
			int rounded = 0;
			for (int i = 0; i < n; i++)
			{
				PolylineItem v = p.Points[i];
				bool corner = p.Closed || (i > 0 && i < n - 1);
				PolylineItem prev = p.Points[(i + n - 1) % n];
				PolylineItem next = p.Points[(i + 1) % n];
				if (corner && prev.Bulge == 0.0 && v.Bulge == 0.0)
				{
					Vector2F u1 = new Vector2F(prev.Point, v.Point);
					Vector2F u2 = new Vector2F(v.Point, next.Point);
					double l1 = u1.Length, l2 = u2.Length;
					double turn = Math.Atan2(Vector2F.Determinant(u1, u2), Vector2F.DotProduct(u1, u2));
					double t = Math.Abs(radius * Math.Tan(turn / 2.0));
					if (l1 > 0.0 && l2 > 0.0 && Math.Abs(turn) > 1E-9 && Math.Abs(turn) < Math.PI - 1E-9 && t <= l1 / 2.0 + 1E-12 && t <= l2 / 2.0 + 1E-12)
					{
						Point3F a = new Point3F(v.Point.X - u1.X / l1 * t, v.Point.Y - u1.Y / l1 * t, v.Point.Z);
						Point3F b = new Point3F(v.Point.X + u2.X / l2 * t, v.Point.Y + u2.Y / l2 * t, v.Point.Z);
						result.Add(new PolylineItem(a, Math.Tan(turn / 4.0)));
						result.Add(new PolylineItem(b, 0.0));
						rounded++;
						continue;
					}
				}
				result.Add(new PolylineItem(v.Point, v.Bulge));
			}
			p.Points = result;
			return rounded;
		}

		public static void DrawTangent()
		{
			throw new NotImplementedException();
		}

		public static void DrawFlatSpiral()
		{
			throw new NotImplementedException();
		}

		public static void DrawSpiralPath()
		{
			throw new NotImplementedException();
		}

		public static void DrawTrochoidalPath()
		{
			throw new NotImplementedException();
		}

		public static void DrawEllipse()
		{
			throw new NotImplementedException();
		}

		public static void EditEntity(Entity e)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Flattens an arc of the ellipse that fits the box corner1..corner2 into a polyline; the
		/// angles are parameter angles in radians. Returns null when the arc is invalid.
		/// The arc runs counter-clockwise from start_angle to end_angle in segments pieces; equal
		/// angles give the whole ellipse. With closed the polyline is closed. An empty box or no
		/// segments is invalid.
		/// </summary>
		public static Polyline EllipseArc(Point3F corner1, Point3F corner2, int segments, bool closed, double start_angle, double end_angle)
		{
			double rx = Math.Abs(corner2.X - corner1.X) / 2.0;
			double ry = Math.Abs(corner2.Y - corner1.Y) / 2.0;
			if (rx == 0.0 || ry == 0.0 || segments < 1)
			{
				return null;
			}
			Point3F centre = new Point3F((corner1.X + corner2.X) / 2.0, (corner1.Y + corner2.Y) / 2.0, corner1.Z);
			while (end_angle <= start_angle)
			{
				end_angle += 2.0 * Math.PI;
			}
			Polyline p = new Polyline();
			for (int i = 0; i <= segments; i++)
			{
				double t = start_angle + (end_angle - start_angle) * i / segments;
				p.Add(new Point3F(centre.X + rx * Math.Cos(t), centre.Y + ry * Math.Sin(t), centre.Z));
			}
			if (closed)
			{
				p.Points.RemoveAt(p.Points.Count - 1);
				p.Closed = true;
			}
			return p;
		}
	}
}
