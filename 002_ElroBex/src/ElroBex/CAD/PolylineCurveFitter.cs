using ElroBex.Geom;
using System.Runtime.CompilerServices;

namespace ElroBex.CAD
{
	public class PolylineCurveFitter
	{
		protected Polyline _poly;
		public bool NoChangeReturnNull = false;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PolylineCurveFitter(Polyline src)
		{
			_poly = src;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Point2F _FindAdjacentCenter(Line2F l1, Line2F l2)
		{
			Point2F pmid1 = (l1.p1 + l1.p2) * 0.5;
			Vector2F dir1n = new Vector2F(l1).Normal();
			Point2F tmid2 = (l2.p1 + l2.p2) * 0.5;
			Vector2F dir2n = new Vector2F(l2).Normal();
			Line2F l11n = new Line2F(pmid1, new Point2F(pmid1.X + dir1n.X, pmid1.Y + dir1n.Y)),
				l22n = new Line2F(tmid2, new Point2F(tmid2.X + dir2n.X, tmid2.Y + dir2n.Y));
			return Line2F.ProjectionIntersect(l11n, l22n);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Point2F _FindAdjacentCenter(Line2F l1, Arc2F a2)
		{
			Point2F pmid1 = (l1.p1 + l1.p2) * 0.5;
			Vector2F dir1n = new Vector2F(l1).Normal();
			Point2F pmid2 = a2.Midpoint;
			Vector2F dir2ng = new Vector2F(pmid2, a2.Center);
			Line2F l11n = new Line2F(pmid1, new Point2F(pmid1.X + dir1n.X, pmid1.Y + dir1n.Y)),
				l22n = new Line2F(pmid2, new Point2F(pmid2.X + dir2ng.X, pmid2.Y + dir2ng.Y));
			Point2F projpt = Line2F.ProjectionIntersect(l11n, l22n);
			if (projpt.IsUndefined)
			{
				// With parallel normals and the line midpoint on the arc midpoint, the arc
				// midpoint is used as a fallback centre.
				if (Point2F.Match(pmid1, pmid2))
				{
					return a2.Midpoint;
				}
			}
			return projpt;

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Point2F _FindAdjacentCenter(Arc2F a1, Arc2F a2)
		{
			Point2F pmid1 = a1.Midpoint;
			Vector2F dir1ng = new Vector2F(pmid1, a1.Center);
			Point2F pmid2 = a2.Midpoint;
			Vector2F dir2ng = new Vector2F(pmid2, a2.Center);
			Line2F l11n = new Line2F(pmid1, new Point2F(pmid1.X + dir1ng.X, pmid1.Y + dir1ng.Y)),
				l22n = new Line2F(pmid2, new Point2F(pmid2.X + dir2ng.X, pmid2.Y + dir2ng.Y));
			return Line2F.ProjectionIntersect(l11n, l22n);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Arc2F _CalcArc(Line2F l, Point2F center, ref double error)
		{
			Point2F pmid = (l.p1 + l.p2) * 0.5;
			return _CalcArc(l.p1, l.p2, pmid, center, ref error);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Arc2F _CalcArc(Arc2F arc, Point2F center, ref double error)
		{
			Point2F pmid = arc.Midpoint;
			return _CalcArc(arc.P1, arc.P2, pmid, center, ref error);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Arc2F _CalcArc(Point2F p1, Point2F p2, Point2F pmid, Point2F center, ref double error)
		{
			Arc2F arc1 = new Arc2F(center, p1, p2, RotationDirection.CW),
				arc2 = new Arc2F(center, p1, p2, RotationDirection.CCW);
			double err1 = Point2F.Distance(arc1.Midpoint, pmid),
				err2 = Point2F.Distance(arc2.Midpoint, pmid);
			if (err1 < err2)
			{
				error = err1;
				return arc1;
			}
			else
			{
				error = err2;
				return arc2;
			}
		}
	}
}
