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
		/// </summary>
		public static Polyline EllipseArc(Point3F corner1, Point3F corner2, int segments, bool closed, double start_angle, double end_angle)
		{
			throw new NotImplementedException();
		}
	}
}
