using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using ElroBex.Geom;

namespace ElroBex.CAD
{
	///<summary>
	///A class to return the result of a call to the XPolyline.FindNearestPoint() method.
	///</summary>
	public class XPolyFindPointResult
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public XPolyFindPointResult()
		{
		}

		/// <summary>
		/// The calculated direction of the nearest point to TestPoint
		/// </summary>
		/// <remarks>
		/// The calculated direction intended to be used where intersection methods require a direction of travel to
		/// to determine the nearest virtual line. It can return a direction that does not actually exist if TestPoint
		/// is not <see>Distance</see> away from <see>NearestPoint</see>.
		/// </remarks>
		public Vector2F Direction = Vector2F.Undefined;

		/// <summary>
		/// The actual normal direction at NearestPoint.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateDirection()
		{
			if (NearestPoint != null)
			{
				// Within tolerance the test point lies on the polyline, so the vector from
				// NearestPoint to TestPoint is too short to use. The geometric normal is used
				// instead.
				if (Distance < ElroBexConfig.Defaults.GeneralTolerance)
				{
					Direction = NearestPoint.GetNormal();
				}
				else
				{
					// Points from the nearest point towards the test point, so it can differ from
					// the real normal.
					Direction = (new Vector2F(NearestPoint.Point, TestPoint)).Unit();
				}
			}
		}

		/// <summary>
		/// The preferred normal direction at NearestPoint.
		/// </summary>
		/// <remarks>
		/// GetNormalDirection will only ever a result that marks a point travelling parallel and inside the
		/// XPolyline at NearestPoint. This is intended to cope with the fact that creating an XPolyline by
		/// expanding a Shape in one direction can have a different direction than the original.
		/// </remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Vector2F GetNormalDirection()
		{
			if (NearestPoint != null)
			{
				// On the polyline Direction already holds the normal set by UpdateDirection.
				if (Distance < ElroBexConfig.Defaults.GeneralTolerance)
				{
					return Direction;
				}
				else
				{
					// Direction is kept only when it lies on the same side as the polyline normal.
					// Otherwise the normal is returned.
					Vector2F normal = this.NearestPoint.GetNormal();
					if (Vector2F.DotProduct(normal, Direction) > 0.0)	// Chosen to favour Direction if exactly perpendicular
					{
						return Direction;
					}
					else
					{
						return normal;
					}
				}
			}

			// Without a nearest point there is no normal, so callers must check IsUndefined.
			return Vector2F.Undefined;
		}

		public XPolyPoint NearestPoint;
		public double Distance;
		public Point2F TestPoint = Point2F.Undefined;
	}

	public class XPolyPoint
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public XPolyPoint()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public XPolyPoint(XPolyline poly)
		{
			this.Parent = poly;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public XPolyPoint(XPolyline poly, XPolySegment segment, Point2F point, double offset)
		{
			this.Parent = poly;
			this.Segment = segment;
			this.Point = point;
			this.SegmentOffset = offset;
		}

		//
		///<summary>
		///Returns the normal vector for this Xpolyline point.
		///</summary>
		//
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Vector2F GetNormal()
		{
			Vector2F result;

			result = this.Segment.ParaNormal(this.SegmentOffset);
			// Clockwise closed polylines flip the normal so it keeps the same side relative to the
			// winding. Each neighbour normal below is flipped the same way.
			if (this.Parent.Closed && (this.Parent.Direction == VectorDirectionEnum.CW))
			{
				result.Invert();
			}

			// At a segment end the normal is combined with the neighbouring segment's normal,
			// because the end normal alone can have zero length.
			if ((this.SegmentOffset == 0.0) || (this.SegmentOffset == 1))
			{
				// Some combinations of spline segments give zero length normals
				// This detects this and adjusts the returned vector to the direction that bisects
				// the angle and is opposite the result that caused the zero length

				const double margin = 0.00000001;
				Vector2F prevNormal = Vector2F.Undefined;
				Vector2F nextNormal = Vector2F.Undefined;

				if (this.SegmentOffset == 0.0)
				{
					XPolySegment prevSegment;
					prevSegment = this.Segment.PrevSegment;
					// On a closed polyline the segment before the first one is the last segment.
					if ((prevSegment == null) && (this.Parent.Closed))
					{
						prevSegment = this.Parent.LastSegment;
					}
					if (prevSegment != null)
					{
						prevNormal = prevSegment.ParaNormal(1);
						if (this.Parent.Closed && (this.Parent.Direction == VectorDirectionEnum.CW))
						{
							prevNormal.Invert();
						}
					}
					nextNormal = result;
				}
				else if (this.SegmentOffset == 1)
				{
					XPolySegment nextSegment;
					nextSegment = this.Segment.NextSegment;
					// On a closed polyline the segment after the last one is the first segment.
					if ((nextSegment == null) && (this.Parent.Closed))
					{
						nextSegment = this.Parent.FirstSegment;
					}
					if (nextSegment != null)
					{
						nextNormal = nextSegment.ParaNormal(0);
						if (this.Parent.Closed && (this.Parent.Direction == VectorDirectionEnum.CW))
						{
							nextNormal.Invert();
						}
					}
					prevNormal = result;
				}

				if (!prevNormal.IsUndefined && !nextNormal.IsUndefined)
				{
					// The neighbouring normals point in opposite directions (dot product near -1),
					// so their sum would be zero. The code uses a perpendicular of the previous
					// normal instead.
					if (Math.Abs(Vector2F.DotProduct(prevNormal, nextNormal) + 1) < margin)
					{
						result = prevNormal.Normal_CCW();

						if (this.Parent.Closed && (this.Parent.Direction == VectorDirectionEnum.CW))
						{
							result.Invert();
						}
					}
					else
					{
						// Sum of two unit normals, which bisects the angle between them. Open ends
						// with no neighbour keep the single segment normal.
						result = (prevNormal + nextNormal).Unit();
					}
				}
			}

			return result;
		}


		//
		///<summary>
		///Updates the PolyParametric of the XPolyPoint using the XPoly Parent and the SegmentOffset.
		///This should be called whenever the the XPolyline point is moved to a different XPolySegment
		///or has the offset along the segment is changed.
		///</summary>
		//
		// nb: In Polyrings/MultiPolygons, Line Up points do not have a Parent and 
		// will return a PolyParametric of 0.0
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateParametric()
		{
			double par = 0.0;
			this.Parametric = 0.0;
			// A missing parent or a zero-length parent leaves Parametric at 0.0, which also avoids
			// dividing by zero below.
			if (this.Parent == null || this.Parent.Length == 0.0)
			{
				return;
			}
			// Sums the lengths of all earlier segments, so this walks back to the first segment on
			// every call. Example: earlier segments of 3 and 2, an offset of 0.5 on a 4-long
			// segment and a total length of 10 give (3+2+2)/10 = 0.7.
			XPolySegment seg = this.Segment.PrevSegment;
			while (seg != null)
			{
				par += seg.Length;
				seg = seg.PrevSegment;
			}
			par += this.SegmentOffset * this.Segment.Length;
			this.Parametric = par/this.Parent.Length;
		}
		public XPolyline Parent;
		public XPolySegment Segment;
		public double Parametric;
		public double SegmentOffset;

		public ElroBex.Geom.Point2F Point = Point2F.Undefined;	// Coordinates of the Point Object referenced by the XpolyPoint
	}

	/// <summary>
	/// A polyline held as a chain of XPolySegments, used by the offset routines.
	/// </summary>
	public class XPolyline
	{
		public bool Closed;
		public VectorDirectionEnum Direction;
		public XPolySegment FirstSegment;
		public XPolySegment LastSegment;
		/// <summary>
		/// Height of the polyline the segments came from.
		/// </summary>
		public double Z;

		public XPolyline()
		{
		}

		/// <summary>
		/// The segments of source in its own coordinates; zero-length segments are left out.
		/// </summary>
		public XPolyline(Polyline source)
		{
			this.Closed = source.Closed;
			this.Direction = source.Direction == RotationDirection.CW ? VectorDirectionEnum.CW : VectorDirectionEnum.CCW;
			this.Z = source.Points.Count > 0 ? source.FirstPoint.Z : 0.0;
			List<XPolySegment> segs = new List<XPolySegment>();
			for (int i = 0; i < source.NumSegments; i++)
			{
				object o = source.GetSegment(i);
				XPolySegment seg;
				if (o is Arc2F)
				{
					seg = new XPolySegArc((Arc2F)o);
				}
				else
				{
					seg = new XPolySegment(((Line2F)o).p1, ((Line2F)o).p2);
				}
				if (seg.Length > 0.0)
				{
					segs.Add(seg);
				}
			}
			SetSegments(segs);
		}

		/// <summary>
		/// Sum of the segment lengths.
		/// </summary>
		public double Length
		{
			get
			{
				double length = 0.0;
				for (XPolySegment seg = this.FirstSegment; seg != null; seg = seg.NextSegment)
				{
					length += seg.Length;
				}
				return length;
			}
		}

		public List<XPolySegment> Segments()
		{
			List<XPolySegment> result = new List<XPolySegment>();
			for (XPolySegment seg = this.FirstSegment; seg != null; seg = seg.NextSegment)
			{
				result.Add(seg);
			}
			return result;
		}

		/// <summary>
		/// Makes segs, in their order, the chain of this XPolyline.
		/// </summary>
		public void SetSegments(List<XPolySegment> segs)
		{
			this.FirstSegment = null;
			this.LastSegment = null;
			foreach (XPolySegment seg in segs)
			{
				seg.PrevSegment = this.LastSegment;
				seg.NextSegment = null;
				if (this.LastSegment == null)
				{
					this.FirstSegment = seg;
				}
				else
				{
					this.LastSegment.NextSegment = seg;
				}
				this.LastSegment = seg;
			}
		}

		public Polyline ToPolyline()
		{
			Polyline result = new Polyline();
			for (XPolySegment seg = this.FirstSegment; seg != null; seg = seg.NextSegment)
			{
				result.Add(new Point3F(seg.P1.X, seg.P1.Y, this.Z), seg.Bulge);
			}
			if (!this.Closed && this.LastSegment != null)
			{
				result.Add(new Point3F(this.LastSegment.P2.X, this.LastSegment.P2.Y, this.Z));
			}
			result.Closed = this.Closed;
			return result;
		}

		#region Offset
		/// <summary>
		/// The outline moved sideways by distance: to the right of the direction of travel when
		/// positive, to the left when negative. Each segment is moved (an arc changes its radius),
		/// an arc round the corner fills each gap where moved segments part, the moved pieces are
		/// cut where they cross, and every piece that comes nearer than distance to this outline
		/// is dropped, so loops that cross themselves go. What is left is joined end to end: the
		/// closed loops (an outline can split into several), or for an open polyline its open
		/// runs. Empty when nothing is left.
		/// </summary>
		public List<XPolyline> Offset(double distance)
		{
			double tol = ElroBexConfig.Defaults.GeneralTolerance;
			List<XPolyline> result = new List<XPolyline>();
			new XPolylineOverlaps(this).FixBacktracks();
			List<XPolySegment> source = Segments();
			if (source.Count == 0)
			{
				return result;
			}

			// the moved segments and the arcs that fill the corners between them
			List<XPolySegment> raw = new List<XPolySegment>();
			XPolySegment first = null, firstSource = null, prev = null, prevSource = null;
			foreach (XPolySegment seg in source)
			{
				XPolySegment moved = _OffsetSegment(seg, distance, tol);
				if (moved == null)
				{
					continue;
				}
				if (prev == null)
				{
					first = moved;
					firstSource = seg;
				}
				else
				{
					_FillCorner(raw, prev, prevSource, moved, seg, distance, tol);
				}
				raw.Add(moved);
				prev = moved;
				prevSource = seg;
			}
			if (prev == null)
			{
				return result;
			}
			if (this.Closed)
			{
				_FillCorner(raw, prev, prevSource, first, firstSource, distance, tol);
			}

			// pieces that keep their distance from the outline
			PolylineTester tester = new PolylineTester(ToPolyline());
			double range = Math.Abs(distance) - tol;
			Dictionary<XPolySegment, int> index = new Dictionary<XPolySegment, int>();
			for (int i = 0; i < source.Count; i++)
			{
				index.Add(source[i], i);
			}
			List<XPolySegment> kept = new List<XPolySegment>();
			foreach (XPolySegment piece in _SplitAtCrossings(raw, tol))
			{
				if (!_WithinRange(tester, source, index, piece, range))
				{
					kept.Add(piece);
				}
			}
			return _Join(kept, tol);
		}

		/// <summary>
		/// The segment moved by distance to its right; an arc whose radius goes through zero turns
		/// inside out about its centre. Null when nothing of it is left.
		/// </summary>
		private static XPolySegment _OffsetSegment(XPolySegment seg, double distance, double tol)
		{
			XPolySegment moved;
			if (seg is XPolySegArc)
			{
				XPolySegArc arc = (XPolySegArc)seg;
				double r = arc.Radius + distance * Math.Sign(arc.Sweep);
				if (Math.Abs(r) <= tol)
				{
					return null;
				}
				double f = r / arc.Radius;
				Point2F c = arc.Center;
				moved = new XPolySegArc(c,
					new Point2F(c.X + (arc.P1.X - c.X) * f, c.Y + (arc.P1.Y - c.Y) * f),
					new Point2F(c.X + (arc.P2.X - c.X) * f, c.Y + (arc.P2.Y - c.Y) * f),
					arc.Sweep);
			}
			else
			{
				Vector2F n = seg.ParaNormal(0.0);
				moved = new XPolySegment(new Point2F(seg.P1.X - n.X * distance, seg.P1.Y - n.Y * distance),
					new Point2F(seg.P2.X - n.X * distance, seg.P2.Y - n.Y * distance));
			}
			moved.Tag = new _XOffsetSegmentInfo(seg);
			return moved;
		}

		/// <summary>
		/// Adds the arc about the old corner that joins a to b where they part on the outer side
		/// of the corner; on the inner side they cross, and the crossing is found later.
		/// </summary>
		private static void _FillCorner(List<XPolySegment> raw, XPolySegment a, XPolySegment sourceA,
			XPolySegment b, XPolySegment sourceB, double distance, double tol)
		{
			if (Point2F.Distance(a.P2, b.P1) <= tol)
			{
				return;
			}
			double turn = Vector2F.Determinant(sourceA.ParaNormal(1.0).Normal(), sourceB.ParaNormal(0.0).Normal());
			if (turn * distance <= 0.0)
			{
				return;
			}
			Point2F corner = sourceA.P2;
			Vector2F u = new Vector2F(corner, a.P2);
			Vector2F v = new Vector2F(corner, b.P1);
			double sweep = Math.Atan2(Vector2F.Determinant(u, v), Vector2F.DotProduct(u, v));
			XPolySegArc fill = new XPolySegArc(corner, a.P2, b.P1, sweep);
			fill.Tag = new _FillArcInfo(sourceA, sourceB);
			raw.Add(fill);
		}

		/// <summary>
		/// The segments cut at every point where one meets another away from its ends.
		/// </summary>
		private static List<XPolySegment> _SplitAtCrossings(List<XPolySegment> segs, double tol)
		{
			int n = segs.Count;
			object[] geom = new object[n];
			Point2F[] min = new Point2F[n];
			Point2F[] max = new Point2F[n];
			List<Point2F>[] cuts = new List<Point2F>[n];
			for (int i = 0; i < n; i++)
			{
				geom[i] = segs[i].ToGeom();
				cuts[i] = new List<Point2F>();
				if (geom[i] is Arc2F)
				{
					((Arc2F)geom[i]).GetExtrema(ref min[i], ref max[i]);
				}
				else
				{
					min[i] = new Point2F(Math.Min(segs[i].P1.X, segs[i].P2.X), Math.Min(segs[i].P1.Y, segs[i].P2.Y));
					max[i] = new Point2F(Math.Max(segs[i].P1.X, segs[i].P2.X), Math.Max(segs[i].P1.Y, segs[i].P2.Y));
				}
			}
			for (int i = 0; i < n; i++)
			{
				for (int j = i + 1; j < n; j++)
				{
					if (min[i].X > max[j].X + tol || min[j].X > max[i].X + tol
						|| min[i].Y > max[j].Y + tol || min[j].Y > max[i].Y + tol)
					{
						continue;
					}
					Line2F hits;
					if (geom[i] is Line2F && geom[j] is Line2F)
					{
						hits = Line2F.Intersect((Line2F)geom[i], (Line2F)geom[j], tol);
					}
					else if (geom[i] is Arc2F && geom[j] is Arc2F)
					{
						hits = ((Arc2F)geom[i]).ArcIntersect((Arc2F)geom[j], tol);
					}
					else if (geom[i] is Arc2F)
					{
						hits = ((Arc2F)geom[i]).LineIntersect((Line2F)geom[j], tol);
					}
					else
					{
						hits = ((Arc2F)geom[j]).LineIntersect((Line2F)geom[i], tol);
					}
					foreach (Point2F p in new Point2F[] { hits.p1, hits.p2 })
					{
						if (!p.IsUndefined)
						{
							_AddCut(cuts[i], segs[i], p, tol);
							_AddCut(cuts[j], segs[j], p, tol);
						}
					}
				}
			}
			List<XPolySegment> result = new List<XPolySegment>();
			for (int i = 0; i < n; i++)
			{
				XPolySegment seg = segs[i];
				if (cuts[i].Count == 0)
				{
					result.Add(seg);
					continue;
				}
				cuts[i].Sort((p, q) => seg.ParamOf(p).CompareTo(seg.ParamOf(q)));
				Point2F start = seg.P1;
				foreach (Point2F p in cuts[i])
				{
					result.Add(seg.Piece(start, p));
					start = p;
				}
				result.Add(seg.Piece(start, seg.P2));
			}
			return result;
		}

		private static void _AddCut(List<Point2F> cuts, XPolySegment seg, Point2F p, double tol)
		{
			if (Point2F.Distance(p, seg.P1) <= tol || Point2F.Distance(p, seg.P2) <= tol)
			{
				return;
			}
			foreach (Point2F q in cuts)
			{
				if (Point2F.Distance(p, q) <= tol)
				{
					return;
				}
			}
			cuts.Add(p);
		}

		/// <summary>
		/// True when the piece comes nearer than range to a segment of the outline other than
		/// those its tag says to ignore; index gives each outline segment's number.
		/// </summary>
		private static bool _WithinRange(PolylineTester tester, List<XPolySegment> source,
			Dictionary<XPolySegment, int> index, XPolySegment piece, double range)
		{
			object geom = piece.ToGeom();
			if (!tester.SegmentWithinRange(geom, range))
			{
				return false;
			}
			_XOffsetInfo info = piece.Tag as _XOffsetInfo;
			if (info == null)
			{
				return true;
			}
			// when no ignored segment is near, the near one found above counts
			bool ignoredNear = false;
			foreach (XPolySegment seg in info.IgnoreRangeChecks.Keys)
			{
				int i;
				if (index.TryGetValue(seg, out i) && _NearSegment(tester, geom, range, i))
				{
					ignoredNear = true;
				}
			}
			if (!ignoredNear)
			{
				return true;
			}
			for (int i = 0; i < source.Count; i++)
			{
				if (!info.IgnoreRangeChecks.ContainsKey(source[i]) && _NearSegment(tester, geom, range, i))
				{
					return true;
				}
			}
			return false;
		}

		private static bool _NearSegment(PolylineTester tester, object geom, double range, int i)
		{
			return geom is Arc2F ? tester.ArcWithinRange((Arc2F)geom, range, i) : tester.LineWithinRange((Line2F)geom, range, i);
		}

		/// <summary>
		/// Joins the pieces end to end. Pieces that lead nowhere are dropped first: on a closed
		/// outline every piece with a free end, on an open one only those shorter than the
		/// tolerance. For a closed outline only closed loops count; for an open one the runs from
		/// a free start come first, then any loops.
		/// </summary>
		private List<XPolyline> _Join(List<XPolySegment> pieces, double tol)
		{
			List<XPolyline> result = new List<XPolyline>();
			int n = pieces.Count;
			bool[] used = new bool[n];
			Dictionary<long, List<int>> starts = new Dictionary<long, List<int>>();
			Dictionary<long, List<int>> ends = new Dictionary<long, List<int>>();
			for (int i = 0; i < n; i++)
			{
				_AddToGrid(starts, pieces[i].P1, tol, i);
				_AddToGrid(ends, pieces[i].P2, tol, i);
			}
			bool pruned = true;
			while (pruned)
			{
				pruned = false;
				for (int i = 0; i < n; i++)
				{
					if (!used[i] && (this.Closed || pieces[i].Length <= tol)
						&& (_Near(starts, pieces, used, pieces[i].P2, tol, i, true) < 0
							|| _Near(ends, pieces, used, pieces[i].P1, tol, i, false) < 0))
					{
						used[i] = true;
						pruned = true;
					}
				}
			}
			List<int> order = new List<int>();
			if (!this.Closed)
			{
				for (int i = 0; i < n; i++)
				{
					if (!used[i] && _Near(ends, pieces, used, pieces[i].P1, tol, i, false) < 0)
					{
						order.Add(i);
					}
				}
			}
			for (int i = 0; i < n; i++)
			{
				order.Add(i);
			}
			foreach (int s in order)
			{
				if (used[s])
				{
					continue;
				}
				List<XPolySegment> chain = new List<XPolySegment>();
				used[s] = true;
				chain.Add(pieces[s]);
				bool closed = false;
				while (true)
				{
					Point2F end = chain[chain.Count - 1].P2;
					if (Point2F.Distance(end, chain[0].P1) <= tol)
					{
						closed = true;
						break;
					}
					// where pieces cross at a flat angle a short stub can start there too: a piece
					// that leads on is taken first
					int next = -1;
					foreach (int i in _AllNear(starts, pieces, used, end, tol, true))
					{
						if (next < 0 || Point2F.Distance(pieces[i].P2, chain[0].P1) <= tol
							|| _Near(starts, pieces, used, pieces[i].P2, tol, i, true) >= 0)
						{
							next = i;
						}
					}
					if (next < 0)
					{
						break;
					}
					used[next] = true;
					chain.Add(pieces[next]);
				}
				if (!closed && this.Closed)
				{
					continue;
				}
				XPolyline x = new XPolyline();
				x.Closed = closed;
				x.Direction = this.Direction;
				x.Z = this.Z;
				// pieces shorter than the tolerance only bridge their neighbours
				x.SetSegments(chain.FindAll(seg => seg.Length > tol));
				if (x.Length > tol)
				{
					result.Add(x);
				}
			}
			return result;
		}

		private static long _GridKey(long gx, long gy)
		{
			return gx * 73856093L ^ gy * 19349663L;
		}

		private static void _AddToGrid(Dictionary<long, List<int>> grid, Point2F p, double tol, int i)
		{
			long key = _GridKey((long)Math.Floor(p.X / tol), (long)Math.Floor(p.Y / tol));
			List<int> cell;
			if (!grid.TryGetValue(key, out cell))
			{
				cell = new List<int>();
				grid.Add(key, cell);
			}
			cell.Add(i);
		}

		private static List<int> _AllNear(Dictionary<long, List<int>> grid, List<XPolySegment> pieces, bool[] used,
			Point2F p, double tol, bool start)
		{
			List<int> result = new List<int>();
			long gx = (long)Math.Floor(p.X / tol), gy = (long)Math.Floor(p.Y / tol);
			for (long x = gx - 1; x <= gx + 1; x++)
			{
				for (long y = gy - 1; y <= gy + 1; y++)
				{
					List<int> cell;
					if (grid.TryGetValue(_GridKey(x, y), out cell))
					{
						foreach (int i in cell)
						{
							if (!used[i] && Point2F.Distance(start ? pieces[i].P1 : pieces[i].P2, p) <= tol)
							{
								result.Add(i);
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// An unused piece other than self whose start (or end) lies within tol of p, or -1.
		/// </summary>
		private static int _Near(Dictionary<long, List<int>> grid, List<XPolySegment> pieces, bool[] used,
			Point2F p, double tol, int self, bool start)
		{
			foreach (int i in _AllNear(grid, pieces, used, p, tol, start))
			{
				if (i != self)
				{
					return i;
				}
			}
			return -1;
		}
		#endregion
	}
}
