using System;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// Draw menu shapes, fillet and entity editing.
	/// </summary>
	public static class CADUtils
	{
		public static void Fillet()
		{
			throw new NotImplementedException();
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
