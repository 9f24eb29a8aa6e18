using System;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// One segment of a polyline (a line or an arc), taken from the polyline's own points.
	/// </summary>
	public class PolySegment
	{
		private object _Segment;
		private double _Z;

		public PolySegment(Polyline p, int segment)
		{
			_Segment = p.GetSegment(segment);
			Point3F a = p.Points[segment].Point;
			Point3F b = p.Points[(segment + 1) % p.Points.Count].Point;
			_Z = (a.Z + b.Z) / 2.0;
		}

		public Point3F Midpoint
		{
			get
			{
				if (_Segment is Arc2F)
				{
					Point2F m = ((Arc2F)_Segment).Midpoint;
					return new Point3F(m.X, m.Y, _Z);
				}
				if (_Segment is Line2F)
				{
					Line2F l = (Line2F)_Segment;
					return new Point3F((l.p1.X + l.p2.X) / 2.0, (l.p1.Y + l.p2.Y) / 2.0, _Z);
				}
				return Point3F.Undefined;
			}
		}

		/// <summary>
		/// The plan distance from p to the segment.
		/// </summary>
		public double DistanceTo(Point2F p)
		{
			if (_Segment is Arc2F)
			{
				return ((Arc2F)_Segment).DistanceToPoint(p);
			}
			if (_Segment is Line2F)
			{
				double d = 0.0;
				((Line2F)_Segment).NearestPoint(p, ref d);
				return d;
			}
			return double.NaN;
		}
	}
}
