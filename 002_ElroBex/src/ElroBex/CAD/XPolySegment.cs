using System;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// One segment of an XPolyline, linked to its neighbours; the first segment has no
	/// PrevSegment and the last no NextSegment, also on a closed XPolyline. This base class is
	/// the straight segment from P1 to P2.
	/// </summary>
	public class XPolySegment
	{
		public XPolySegment NextSegment;
		public XPolySegment PrevSegment;
		public object Tag;
		public double Length;
		public Point2F P1 = Point2F.Undefined;
		public Point2F P2 = Point2F.Undefined;

		public XPolySegment()
		{
		}

		public XPolySegment(Point2F p1, Point2F p2)
		{
			this.P1 = p1;
			this.P2 = p2;
			this.Length = Point2F.Distance(p1, p2);
		}

		/// <summary>
		/// Unit normal at the parametric position t (0 = start, 1 = end) of the segment: the
		/// direction of travel turned a quarter turn to the left.
		/// </summary>
		public virtual Vector2F ParaNormal(double t)
		{
			return new Vector2F(P1, P2).Unit().Normal_CCW();
		}

		/// <summary>
		/// The segment as a Line2F, or an Arc2F for an arc.
		/// </summary>
		public virtual object ToGeom()
		{
			return new Line2F(P1, P2);
		}

		/// <summary>
		/// Position (0 = P1, 1 = P2) of a point on the segment.
		/// </summary>
		public virtual double ParamOf(Point2F p)
		{
			Vector2F d = new Vector2F(P1, P2);
			return Vector2F.DotProduct(new Vector2F(P1, p), d) / (Length * Length);
		}

		/// <summary>
		/// The part of the segment from a to b, both on it; the tag is kept.
		/// </summary>
		public virtual XPolySegment Piece(Point2F a, Point2F b)
		{
			XPolySegment s = new XPolySegment(a, b);
			s.Tag = this.Tag;
			return s;
		}

		/// <summary>
		/// Bulge of the polyline vertex this segment starts at.
		/// </summary>
		public virtual double Bulge
		{
			get { return 0.0; }
		}
	}
}
