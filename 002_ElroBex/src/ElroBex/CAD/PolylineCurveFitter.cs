/*
 * Replaces runs of consecutive polyline segments that lie on one circle with a single arc, in a
 * new polyline, and only reads the source in _poly. For each start segment, FitArcs grows the run
 * one segment at a time. _FindAdjacentCenter gets a centre from the run's first and last segments,
 * _CalcArc picks the arc direction that matches the point from _RunMidpoint, and _RunOnArc checks
 * each segment. The last arc that passed becomes the bulge on the run's first vertex.
 */
using System;
using ElroBex.Geom;
using System.Runtime.CompilerServices;

namespace ElroBex.CAD
{
	public class PolylineCurveFitter
	{
		protected Polyline _poly;
		/// <summary>
		/// When true, FitArcs returns null instead of an unchanged copy if no run was merged.
		/// </summary>
		public bool NoChangeReturnNull = false;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PolylineCurveFitter(Polyline src)
		{
			_poly = src;
		}

		/// <summary>
		/// A copy of the polyline where each run of two or more segments whose vertices and
		/// midpoints lie within tol of one circle, turning one way and sweeping at most 180
		/// degrees, is one arc. With NoChangeReturnNull, null when no run was found.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Polyline FitArcs(double tol)
		{
			int nseg = _poly.NumSegments;
			Polyline result = new Polyline(_poly);
			result.Points = new PolylineItemList();
			bool changed = false;
			int i = 0;
			while (i < nseg)
			{
				int end = i;
				Arc2F best = Arc2F.Undefined;
				// end stays at i unless at least segment i+1 passes every test, so only runs of
				// two or more segments are replaced.
				for (int j = i + 1; j < nseg; j++)
				{
					Point2F center = _FindAdjacentCenter(_poly.GetSegment(i), _poly.GetSegment(j));
					if (center.IsUndefined)
					{
						break;
					}
					double error = 0.0;
					Point2F p1 = _poly.Points[i].Point;
					// The run ends at the vertex after segment j; the modulo wraps to vertex 0
					// when segment j is the closing segment of a closed polyline.
					Point2F p2 = _poly.Points[(j + 1) % _poly.Points.Count].Point;
					Point2F pmid = _RunMidpoint(i, j);
					Arc2F arc = _CalcArc(p1, p2, pmid, center, ref error);
					// The endpoint distance test rejects runs that return to their start, where
					// the two endpoints cannot fix one arc; the small margin over 180 lets a half
					// circle pass despite rounding.
					if (error > tol || Point2F.Distance(p1, p2) <= tol || Math.Abs(arc.Sweep) > 180.000001 || !_RunOnArc(i, j, arc, tol))
					{
						break;
					}
					end = j;
					best = arc;
				}
				Point3F start = _poly.Points[i].Point;
				if (end > i)
				{
					// Only the run's first vertex is added, carrying the fitted bulge; the inner
					// vertices are dropped, and the next vertex added is the run's end point.
					result.Add(start, best.Bulge);
					changed = true;
				}
				else
				{
					result.Add(start, _poly.Points[i].Bulge);
				}
				i = end + 1;
			}
			// An open polyline has one more vertex than segments, and no segment starts at the
			// last vertex, so it is added here.
			if (!_poly.Closed && _poly.Points.Count > 0)
			{
				result.Add(_poly.LastPoint);
			}
			if (!changed && NoChangeReturnNull)
			{
				return null;
			}
			return result;
		}

		/// <summary>
		/// The point halfway along segments i..j: the middle vertex, or the midpoint of the middle
		/// segment.
		/// </summary>
		private Point2F _RunMidpoint(int i, int j)
		{
			// With an even count the middle is a vertex: for i=2 and j=5, count is 4 and vertex 4
			// has two segments on each side. With an odd count, such as i=2 and j=4, the midpoint
			// of segment 3 is used.
			int count = j - i + 1;
			if (count % 2 == 0)
			{
				return _poly.Points[(i + count / 2) % _poly.Points.Count].Point;
			}
			object seg = _poly.GetSegment(i + count / 2);
			if (seg is Arc2F)
			{
				return ((Arc2F)seg).Midpoint;
			}
			Line2F l = (Line2F)seg;
			return (l.p1 + l.p2) * 0.5;
		}

		/// <summary>
		/// True when every vertex and segment midpoint of segments i..j lies within tol of the arc
		/// and each segment turns the arc's way round its centre.
		/// </summary>
		private bool _RunOnArc(int i, int j, Arc2F arc, double tol)
		{
			double radius = arc.Radius;
			for (int k = i; k <= j; k++)
			{
				object seg = _poly.GetSegment(k);
				Point2F a, b, mid;
				if (seg is Arc2F)
				{
					a = ((Arc2F)seg).P1;
					b = ((Arc2F)seg).P2;
					mid = ((Arc2F)seg).Midpoint;
				}
				else
				{
					a = ((Line2F)seg).p1;
					b = ((Line2F)seg).p2;
					mid = (a + b) * 0.5;
				}
				if (Math.Abs(Point2F.Distance(a, arc.Center) - radius) > tol || Math.Abs(Point2F.Distance(b, arc.Center) - radius) > tol || Math.Abs(Point2F.Distance(mid, arc.Center) - radius) > tol)
				{
					return false;
				}
				// The sign of the cross product of the radii to the segment's ends shows which way
				// the segment turns round the centre; it must equal the arc's direction as an
				// integer.
				double turn = Vector2F.Determinant(new Vector2F(arc.Center, a), new Vector2F(arc.Center, b));
				if (Math.Sign(turn) != (int)arc.Direction)
				{
					return false;
				}
			}
			return true;
		}

		private Point2F _FindAdjacentCenter(object s1, object s2)
		{
			if (s1 is Line2F && s2 is Line2F)
			{
				return _FindAdjacentCenter((Line2F)s1, (Line2F)s2);
			}
			if (s1 is Line2F)
			{
				return _FindAdjacentCenter((Line2F)s1, (Arc2F)s2);
			}
			if (s2 is Line2F)
			{
				return _FindAdjacentCenter((Line2F)s2, (Arc2F)s1);
			}
			return _FindAdjacentCenter((Arc2F)s1, (Arc2F)s2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Point2F _FindAdjacentCenter(Line2F l1, Line2F l2)
		{
			// A circle through a line's endpoints has its centre on the line's normal through the
			// midpoint, so the two normals are intersected; for an arc, the line from its midpoint
			// to its centre plays that role.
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
			// Both turning directions between the same endpoints are built; the one whose midpoint
			// lies nearer pmid is kept, and that distance becomes error.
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
