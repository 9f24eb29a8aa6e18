using System;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// Arc segment of an XPolyline.
	/// </summary>
	public class XPolySegArc : XPolySegment
	{
		/// <summary>
		/// Signed sweep in radians.
		/// </summary>
		public double Sweep;
		public Point2F Center = Point2F.Undefined;
		public double Radius;

		public XPolySegArc()
		{
		}

		public XPolySegArc(Point2F center, Point2F p1, Point2F p2, double sweep)
		{
			this.Center = center;
			this.P1 = p1;
			this.P2 = p2;
			this.Sweep = sweep;
			this.Radius = Point2F.Distance(center, p1);
			this.Length = Math.Abs(sweep) * this.Radius;
		}

		/// <summary>
		/// The arc of a polyline segment.
		/// </summary>
		public XPolySegArc(Arc2F arc)
			: this(arc.Center, arc.P1, arc.P2, arc.Sweep / 180.0 * Math.PI)
		{
		}

		private double _Angle(double t)
		{
			return Math.Atan2(P1.Y - Center.Y, P1.X - Center.X) + t * Sweep;
		}

		/// <summary>
		/// Left of travel: towards the centre on a counter-clockwise arc, away from it on a
		/// clockwise one.
		/// </summary>
		public override Vector2F ParaNormal(double t)
		{
			double a = _Angle(t);
			double s = Sweep < 0.0 ? 1.0 : -1.0;
			return new Vector2F(s * Math.Cos(a), s * Math.Sin(a));
		}

		public override object ToGeom()
		{
			return new Arc2F(Center, P1, P2, Sweep < 0.0 ? RotationDirection.CW : RotationDirection.CCW);
		}

		public override double ParamOf(Point2F p)
		{
			double a = (Math.Atan2(p.Y - Center.Y, p.X - Center.X) - _Angle(0.0)) * Math.Sign(Sweep);
			while (a < 0.0)
			{
				a += 2.0 * Math.PI;
			}
			while (a >= 2.0 * Math.PI)
			{
				a -= 2.0 * Math.PI;
			}
			// just before the start reads as the start
			if (a > Math.Abs(Sweep) && 2.0 * Math.PI - a < a - Math.Abs(Sweep))
			{
				a -= 2.0 * Math.PI;
			}
			return a / Math.Abs(Sweep);
		}

		public override XPolySegment Piece(Point2F a, Point2F b)
		{
			double t1 = ParamOf(a), t2 = ParamOf(b);
			XPolySegArc s = new XPolySegArc(Center, a, b, (t2 - t1) * Sweep);
			s.Radius = this.Radius;
			s.Length = Math.Abs(s.Sweep) * s.Radius;
			s.Tag = this.Tag;
			return s;
		}

		public override double Bulge
		{
			get { return Math.Tan(Sweep / 4.0); }
		}
	}
}
