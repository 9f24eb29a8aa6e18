/*
 * Holds one path segment's position, arc radius, start and sweep angles, and a 2D line; a new
 * segment starts with position and line undefined.
 */
using ElroBex.Geom;

namespace PathGeometry
{
	internal class PathSegment
	{
		public PathSegment()
		{
			this.Position = Point3F.Undefined;
			this.Line = Line2F.Undefined;
		}

		/// <summary>
		/// Copies every field of other into the new segment, so other must not be null.
		/// </summary>
		public PathSegment(PathSegment other)
		{
			this.Position = Point3F.Undefined;
			this.Line = Line2F.Undefined;
			this.Position = other.Position;
			this.Radius = other.Radius;
			this.StartAngle = other.StartAngle;
			this.SweepAngle = other.SweepAngle;
			this.Line = other.Line;
		}

		public Point3F Position;

		public double Radius;

		public double StartAngle;

		public double SweepAngle;

		public Line2F Line;
	}
}
