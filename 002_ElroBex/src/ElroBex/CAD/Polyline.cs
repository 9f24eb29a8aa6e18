using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// Vertices with bulges. A closed polyline has an implicit closing segment from the last
	/// vertex back to the first, whose bulge is the last vertex's.
	/// </summary>
	[Serializable]
	public class Polyline : Entity, IToPolylines
	{
		private PolylineItemList _Points = new PolylineItemList();
		private bool _Closed;

		#region Constructors
		public Polyline()
		{
		}

		public Polyline(Polyline src) : base(src)
		{
			_Points = new PolylineItemList(src._Points.Count);
			foreach (PolylineItem pi in src._Points)
			{
				_Points.Add(new PolylineItem(pi));
			}
			_Closed = src._Closed;
		}

		/// <summary>
		/// n vertices at the origin, ready to be written by index.
		/// </summary>
		public Polyline(int n)
		{
			_Points = new PolylineItemList(n);
			for (int i = 0; i < n; i++)
			{
				_Points.Add(new PolylineItem());
			}
		}
		#endregion

		#region Properties
		[Category("Polyline"), Editor(typeof(ElroBex.UI.PolyLineItemPropertyEditor), typeof(UITypeEditor))]
		public PolylineItemList Points
		{
			get { return _Points; }
			set { _Points = value ?? new PolylineItemList(); }
		}

		[Category("Polyline")]
		public bool Closed
		{
			get { return _Closed; }
			set { _Closed = value; }
		}

		[Browsable(false)]
		public Point3F FirstPoint
		{
			get { return _Points.Count > 0 ? _Points[0].Point : Point3F.Undefined; }
		}

		[Browsable(false)]
		public Point3F LastPoint
		{
			get { return _Points.Count > 0 ? _Points[_Points.Count - 1].Point : Point3F.Undefined; }
		}

		[Browsable(false)]
		public int NumSegments
		{
			get
			{
				if (_Points.Count < 2)
				{
					return 0;
				}
				return _Closed ? _Points.Count : _Points.Count - 1;
			}
		}

		/// <summary>
		/// The turning sense of the outline taken as closed, from its signed area.
		/// </summary>
		[Category("Polyline"), ReadOnly(true)]
		public RotationDirection Direction
		{
			get
			{
				int n = _Points.Count;
				if (n < 2)
				{
					return RotationDirection.Unknown;
				}
				double area = SignedArea();
				if (area > 0.0)
				{
					return RotationDirection.CCW;
				}
				if (area < 0.0)
				{
					return RotationDirection.CW;
				}
				return RotationDirection.Unknown;
			}
		}

		/// <summary>
		/// The area of the outline taken as closed, arcs included: positive counter-clockwise.
		/// </summary>
		public double SignedArea()
		{
			int n = _Points.Count;
			double area = 0.0;
			for (int i = 0; i < n; i++)
			{
				Point3F p = _Points[i].Point;
				Point3F q = _Points[(i + 1) % n].Point;
				area += (p.X * q.Y - q.X * p.Y) / 2.0;
				double bulge = (i < n - 1 || _Closed) ? _Points[i].Bulge : 0.0;
				if (bulge != 0.0)
				{
					double sweep = 4.0 * Math.Atan(Math.Abs(bulge));
					double chord = Point2F.Distance(p, q);
					double radius = chord / (2.0 * Math.Sin(sweep / 2.0));
					area += Math.Sign(bulge) * radius * radius / 2.0 * (sweep - Math.Sin(sweep));
				}
			}
			return area;
		}
		#endregion

		#region Building
		public void Add(Point3F p)
		{
			_Points.Add(new PolylineItem(p));
		}

		public void Add(double x, double y, double z)
		{
			_Points.Add(new PolylineItem(new Point3F(x, y, z)));
		}

		public void Add(Point3F p, double bulge)
		{
			_Points.Add(new PolylineItem(p, bulge));
		}

		/// <summary>
		/// Appends the arc; when the last vertex lies on the arc start within tol, the arc
		/// continues from it.
		/// </summary>
		public void Add(Arc2F a, double tol)
		{
			double z = 0.0;
			if (_Points.Count > 0 && Point2F.Distance(LastPoint, a.P1) <= tol)
			{
				z = LastPoint.Z;
				_Points[_Points.Count - 1].Bulge = a.Bulge;
			}
			else
			{
				_Points.Add(new PolylineItem(new Point3F(a.P1.X, a.P1.Y, z), a.Bulge));
			}
			_Points.Add(new PolylineItem(new Point3F(a.P2.X, a.P2.Y, z)));
		}

		/// <summary>
		/// Appends the vertices of p; its first vertex is dropped when it meets the last one
		/// within tol.
		/// </summary>
		public void Add(Polyline p, double tol)
		{
			int start = 0;
			if (_Points.Count > 0 && p._Points.Count > 0 && Point3F.Distance(LastPoint, p.FirstPoint) <= tol)
			{
				_Points[_Points.Count - 1].Bulge = p._Points[0].Bulge;
				start = 1;
			}
			for (int i = start; i < p._Points.Count; i++)
			{
				_Points.Add(new PolylineItem(p._Points[i]));
			}
		}

		/// <summary>
		/// Closes the polyline when its last vertex meets the first within tol; the last vertex is
		/// dropped.
		/// </summary>
		public void CheckForClosed(double tol)
		{
			if (_Points.Count > 2 && Point3F.Distance(FirstPoint, LastPoint) <= tol)
			{
				_Points.RemoveAt(_Points.Count - 1);
				_Closed = true;
			}
		}

		/// <summary>
		/// Doubles the vertex at index: the vertex at index + 1 is the new one and keeps the
		/// bulge, the zero-length segment between them is straight.
		/// </summary>
		public void InsertSegmentBefore(int index)
		{
			PolylineItem src = _Points[index];
			_Points.Insert(index + 1, new PolylineItem(src.Point, src.Bulge));
			src.Bulge = 0.0;
		}

		/// <summary>
		/// The index of the vertex at p: a vertex already within tol, else a new one splitting the
		/// segment p lies on (its bulge and Z shared out); -1 when p is not on the polyline.
		/// </summary>
		public int InsertPoint(Point2F p, double tol)
		{
			int n = NumSegments;
			for (int i = 0; i < n; i++)
			{
				double t = _SegmentFraction(i, p, tol);
				if (t < 0.0)
				{
					continue;
				}
				int next = (i + 1) % _Points.Count;
				if (Point2F.Distance(p, _Points[i].Point) <= tol)
				{
					return i;
				}
				if (Point2F.Distance(p, _Points[next].Point) <= tol)
				{
					return next;
				}
				_SplitPos sp = new _SplitPos();
				sp.Segment = i;
				sp.T = t;
				Point3F q = _PositionPoint(sp);
				double b1 = _PartBulge(i, t, 1.0);
				_Points[i] = new PolylineItem(_Points[i].Point, _PartBulge(i, 0.0, t));
				_Points.Insert(i + 1, new PolylineItem(new Point3F(p.X, p.Y, q.Z), b1));
				return i + 1;
			}
			return -1;
		}

		public void Reverse()
		{
			int n = _Points.Count;
			if (n < 2)
			{
				return;
			}
			PolylineItemList reversed = new PolylineItemList(n);
			for (int k = 0; k < n; k++)
			{
				PolylineItem from = _Points[n - 1 - k];
				double bulge = -_Points[(2 * n - 2 - k) % n].Bulge;
				reversed.Add(new PolylineItem(from.Point, bulge));
			}
			if (!_Closed)
			{
				reversed[n - 1].Bulge = 0.0;
			}
			_Points = reversed;
		}

		/// <summary>
		/// Removes vertices that repeat the previous one within tol (and, when closed, a last
		/// vertex repeating the first).
		/// </summary>
		public void RemoveDuplicatePoints(double tol)
		{
			int i = 0;
			while (i < _Points.Count - 1)
			{
				if (Point3F.Distance(_Points[i].Point, _Points[i + 1].Point) <= tol)
				{
					_Points[i].Bulge = _Points[i + 1].Bulge;
					_Points.RemoveAt(i + 1);
				}
				else
				{
					i++;
				}
			}
			if (_Closed && _Points.Count > 1 && Point3F.Distance(FirstPoint, LastPoint) <= tol)
			{
				_Points.RemoveAt(_Points.Count - 1);
			}
		}
		#endregion

		#region Segments
		/// <summary>
		/// Segment i from vertex i to the next: a boxed Line2F, or Arc2F when it bulges; null when
		/// there is no segment i.
		/// </summary>
		public object GetSegment(int i)
		{
			if (i < 0 || i >= NumSegments)
			{
				return null;
			}
			PolylineItem a = _Points[i];
			PolylineItem b = _Points[(i + 1) % _Points.Count];
			return MakeSegment(a.Point, b.Point, a.Bulge);
		}

		/// <summary>
		/// The part of the polyline from length start to length end along it.
		/// </summary>
		public Polyline GetSegment(double start, double end)
		{
			return _Piece(_AtLength(start), _AtLength(end), false);
		}

		private _SplitPos _AtLength(double length)
		{
			_SplitPos sp = new _SplitPos();
			int n = NumSegments;
			for (int i = 0; i < n; i++)
			{
				double len = SegmentLength(i);
				if (length <= len || i == n - 1)
				{
					sp.Segment = i;
					sp.T = len == 0.0 ? 0.0 : Math.Max(0.0, Math.Min(1.0, length / len));
					return sp;
				}
				length -= len;
			}
			return sp;
		}

		/// <summary>
		/// Plan length of segment i; 0 when there is no segment i.
		/// </summary>
		public double SegmentLength(int i)
		{
			object seg = GetSegment(i);
			if (seg is Line2F)
			{
				return ((Line2F)seg).Length();
			}
			if (seg is Arc2F)
			{
				return ((Arc2F)seg).GetPerimeter();
			}
			return 0.0;
		}

		public double GetPerimeter()
		{
			double length = 0.0;
			int n = NumSegments;
			for (int i = 0; i < n; i++)
			{
				length += SegmentLength(i);
			}
			return length;
		}

		/// <summary>
		/// The next segment index, or -1 after the last one.
		/// </summary>
		public int NextSegment(int index)
		{
			int next = index + 1;
			return next < NumSegments ? next : -1;
		}

		/// <summary>
		/// Where the point of the polyline nearest p lies, as a fraction (0..1) of the length;
		/// normal is the unit vector to the right of the direction of travel there.
		/// </summary>
		public double GetParametricPoint(Point2F p, ref Vector2F normal)
		{
			int n = NumSegments;
			double best = double.MaxValue, length = 0.0, at = 0.0;
			for (int i = 0; i < n; i++)
			{
				object seg = GetSegment(i);
				double d = 0.0, along;
				Vector2F tangent;
				if (seg is Line2F)
				{
					Line2F l = (Line2F)seg;
					Point2F np = l.NearestPoint(p, ref d);
					along = Point2F.Distance(l.p1, np);
					tangent = new Vector2F(l);
				}
				else
				{
					Arc2F a = (Arc2F)seg;
					Point2F np = a.NearestPoint(p, ref d);
					along = a.GetPerimeter() * Math.Abs(a.SweepDiff(np)) * 180.0 / Math.PI / Math.Abs(a.Sweep);
					Vector2F radial = new Vector2F(a.Center, np);
					tangent = a.Sweep > 0.0 ? radial.Normal_CCW() : radial.Normal();
				}
				if (d < best)
				{
					best = d;
					at = length + along;
					normal = tangent.Unit().Normal();
				}
				length += SegmentLength(i);
			}
			return length > 0.0 ? at / length : 0.0;
		}

		internal static object MakeSegment(Point3F a, Point3F b, double bulge)
		{
			if (bulge == 0.0)
			{
				return new Line2F(a, b);
			}
			return new Arc2F(a, b, 4.0 * Math.Atan(bulge) * 180.0 / Math.PI);
		}
		#endregion

		#region Geometry operations
		/// <summary>
		/// A copy with every arc replaced by straight segments that stay within tol of it.
		/// </summary>
		public Polyline RemoveArcs(double tol)
		{
			Polyline result = new Polyline(this);
			result._Points = new PolylineItemList(_Points.Count);
			int n = _Points.Count;
			for (int i = 0; i < n; i++)
			{
				PolylineItem pi = _Points[i];
				result._Points.Add(new PolylineItem(pi.Point));
				if (pi.Bulge == 0.0 || (i == n - 1 && !_Closed))
				{
					continue;
				}
				Point3F next = _Points[(i + 1) % n].Point;
				Point3FArray pts = ((Arc2F)MakeSegment(pi.Point, next, pi.Bulge)).RenderToPoints(tol);
				for (int k = 1; k < pts.Count - 1; k++)
				{
					double f = (double)k / (pts.Count - 1);
					result._Points.Add(new PolylineItem(new Point3F(pts[k].X, pts[k].Y, pi.Point.Z + (next.Z - pi.Point.Z) * f)));
				}
			}
			return result;
		}

		/// <summary>
		/// [0] the part before p, [1] the part after it; a closed polyline gives one open piece
		/// starting and ending at p. Null when p is not on the polyline.
		/// </summary>
		public Polyline[] SplitAtPoint(Point2F p, double tol)
		{
			Polyline[] pieces = SplitAtPoints(new Point2F[] { p }, tol);
			if (pieces == null || pieces.Length == 0)
			{
				return null;
			}
			if (pieces.Length == 1 && !_Closed)
			{
				// p at one end: one side is empty.
				return Point2F.Distance(p, FirstPoint) <= tol ? new Polyline[] { null, pieces[0] } : new Polyline[] { pieces[0], null };
			}
			return pieces;
		}

		/// <summary>
		/// The pieces between the given points (those within tol of the polyline), in order; a
		/// closed polyline is opened at the first of them. Z is interpolated along each segment.
		/// </summary>
		public Polyline[] SplitAtPoints(Point2F[] p, double tol)
		{
			return _Split(p, tol);
		}

		public Polyline[] SplitAtPoints3D(Point2F[] p, double tol)
		{
			return _Split(p, tol);
		}

		private struct _SplitPos
		{
			public int Segment;
			public double T;
			public Point2F Point;
		}

		/// <summary>
		/// Where p lies on segment i: its fraction of the segment length, or -1 when it is further
		/// than tol away.
		/// </summary>
		private double _SegmentFraction(int i, Point2F p, double tol)
		{
			object seg = GetSegment(i);
			double distance = 0.0;
			if (seg is Line2F)
			{
				Line2F l = (Line2F)seg;
				Point2F np = l.NearestPoint(p, ref distance);
				if (distance > tol)
				{
					return -1.0;
				}
				double len = l.Length();
				return len == 0.0 ? 0.0 : Point2F.Distance(l.p1, np) / len;
			}
			Arc2F a = (Arc2F)seg;
			if (a.DistanceToPoint(p) > tol)
			{
				return -1.0;
			}
			if (Point2F.Distance(p, a.P1) <= tol)
			{
				return 0.0;
			}
			if (Point2F.Distance(p, a.P2) <= tol)
			{
				return 1.0;
			}
			return Math.Abs(a.SweepDiff(p)) * 180.0 / Math.PI / Math.Abs(a.Sweep);
		}

		private Polyline[] _Split(Point2F[] p, double tol)
		{
			int nseg = NumSegments;
			List<_SplitPos> pos = new List<_SplitPos>();
			foreach (Point2F pt in p)
			{
				for (int i = 0; i < nseg; i++)
				{
					double t = _SegmentFraction(i, pt, tol);
					if (t < 0.0)
					{
						continue;
					}
					_SplitPos sp = new _SplitPos();
					sp.Segment = i;
					sp.T = t;
					sp.Point = pt;
					if (t >= 1.0 && i + 1 < nseg)
					{
						sp.Segment = i + 1;
						sp.T = 0.0;
					}
					else if (t >= 1.0 && _Closed)
					{
						sp.Segment = 0;
						sp.T = 0.0;
					}
					pos.Add(sp);
					break;
				}
			}
			pos.Sort((x, y) => x.Segment != y.Segment ? x.Segment.CompareTo(y.Segment) : x.T.CompareTo(y.T));
			// drop repeats and (open) cuts at the very ends
			List<_SplitPos> cuts = new List<_SplitPos>();
			foreach (_SplitPos sp in pos)
			{
				if (!_Closed && ((sp.Segment == 0 && sp.T <= 0.0) || (sp.Segment == nseg - 1 && sp.T >= 1.0)))
				{
					continue;
				}
				if (cuts.Count > 0 && Point2F.Distance(_PositionPoint(cuts[cuts.Count - 1]), _PositionPoint(sp)) <= tol)
				{
					continue;
				}
				cuts.Add(sp);
			}
			if (_Closed && cuts.Count > 1 && Point2F.Distance(_PositionPoint(cuts[0]), _PositionPoint(cuts[cuts.Count - 1])) <= tol)
			{
				cuts.RemoveAt(cuts.Count - 1);
			}
			List<Polyline> pieces = new List<Polyline>();
			if (cuts.Count == 0)
			{
				return new Polyline[] { new Polyline(this) };
			}
			if (_Closed)
			{
				for (int k = 0; k < cuts.Count; k++)
				{
					pieces.Add(_Piece(cuts[k], cuts[(k + 1) % cuts.Count], true));
				}
			}
			else
			{
				_SplitPos start = new _SplitPos();
				_SplitPos end = new _SplitPos();
				end.Segment = nseg - 1;
				end.T = 1.0;
				pieces.Add(_Piece(start, cuts[0], false));
				for (int k = 0; k + 1 < cuts.Count; k++)
				{
					pieces.Add(_Piece(cuts[k], cuts[k + 1], false));
				}
				pieces.Add(_Piece(cuts[cuts.Count - 1], end, false));
			}
			return pieces.ToArray();
		}

		private Point3F _PositionPoint(_SplitPos sp)
		{
			int n = _Points.Count;
			Point3F a = _Points[sp.Segment].Point;
			Point3F b = _Points[(sp.Segment + 1) % n].Point;
			if (sp.T <= 0.0)
			{
				return a;
			}
			if (sp.T >= 1.0)
			{
				return b;
			}
			double z = a.Z + (b.Z - a.Z) * sp.T;
			object seg = GetSegment(sp.Segment);
			if (seg is Line2F)
			{
				return new Point3F(a.X + (b.X - a.X) * sp.T, a.Y + (b.Y - a.Y) * sp.T, z);
			}
			Arc2F arc = (Arc2F)seg;
			double angle = (arc.Start + arc.Sweep * sp.T) * Math.PI / 180.0;
			return new Point3F(arc.Center.X + arc.Radius * Math.Cos(angle), arc.Center.Y + arc.Radius * Math.Sin(angle), z);
		}

		/// <summary>
		/// Bulge of the part of segment i from fraction t0 to t1.
		/// </summary>
		private double _PartBulge(int i, double t0, double t1)
		{
			double bulge = _Points[i].Bulge;
			if (bulge == 0.0)
			{
				return 0.0;
			}
			double sweep = 4.0 * Math.Atan(bulge) * (t1 - t0);
			return Math.Tan(sweep / 4.0);
		}

		private Polyline _Piece(_SplitPos from, _SplitPos to, bool wrap)
		{
			Polyline piece = new Polyline();
			piece.Transform = new Matrix4x4F(Transform);
			int nseg = NumSegments;
			int i = from.Segment;
			double t = from.T;
			int guard = 0;
			while (guard++ <= nseg + 1)
			{
				// a closed piece from a cut back to the same cut goes once round first
				bool last = i == to.Segment && t <= to.T && !(wrap && guard == 1 && to.T <= t);
				_SplitPos here = new _SplitPos();
				here.Segment = i;
				here.T = t;
				if (last)
				{
					piece.Add(_PositionPoint(here), _PartBulge(i, t, to.T));
					piece.Add(_PositionPoint(to));
					break;
				}
				piece.Add(_PositionPoint(here), _PartBulge(i, t, 1.0));
				i = (i + 1) % nseg;
				t = 0.0;
			}
			piece.RemoveDuplicatePoints(1E-9);
			return piece;
		}

		/// <summary>
		/// Every point where a segment of a meets a segment of b (overlaps give their ends),
		/// repeats within tol removed; never null.
		/// </summary>
		public static Point2F[] PolylineIntersections(Polyline a, Polyline b, double tol)
		{
			List<Point2F> result = new List<Point2F>();
			int na = a.NumSegments, nb = b.NumSegments;
			for (int i = 0; i < na; i++)
			{
				object sa = a.GetSegment(i);
				for (int j = 0; j < nb; j++)
				{
					if (a == b && (j == i || j == i + 1 || i == j + 1 || (a._Closed && Math.Abs(i - j) == na - 1)))
					{
						continue;
					}
					object sb = b.GetSegment(j);
					Line2F hits;
					if (sa is Line2F && sb is Line2F)
					{
						hits = Line2F.Intersect((Line2F)sa, (Line2F)sb, tol);
					}
					else if (sa is Arc2F && sb is Line2F)
					{
						hits = ((Arc2F)sa).LineIntersect((Line2F)sb, tol);
					}
					else if (sa is Line2F)
					{
						hits = ((Arc2F)sb).LineIntersect((Line2F)sa, tol);
					}
					else
					{
						hits = ((Arc2F)sa).ArcIntersect((Arc2F)sb, tol);
					}
					_AddDistinct(result, hits.p1, tol);
					_AddDistinct(result, hits.p2, tol);
				}
			}
			return result.ToArray();
		}

		private static void _AddDistinct(List<Point2F> list, Point2F p, double tol)
		{
			if (p.IsUndefined)
			{
				return;
			}
			foreach (Point2F q in list)
			{
				if (Point2F.Distance(p, q) <= tol)
				{
					return;
				}
			}
			list.Add(p);
		}

		/// <summary>
		/// The point halfway along the polyline's length.
		/// </summary>
		internal Point3F MidPoint()
		{
			return PointAtLength(GetPerimeter() / 2.0);
		}

		/// <summary>
		/// The point at the given length along the polyline.
		/// </summary>
		public Point3F PointAtLength(double length)
		{
			if (NumSegments == 0)
			{
				return FirstPoint;
			}
			return _PositionPoint(_AtLength(length));
		}

		/// <summary>
		/// True when p lies inside this polyline taken as closed (even-odd rule, arcs included).
		/// </summary>
		public bool PointInside(Point2F p)
		{
			bool inside = false;
			int n = _Points.Count;
			if (n < 2)
			{
				return false;
			}
			for (int i = 0; i < n; i++)
			{
				Point3F a = _Points[i].Point;
				Point3F b = _Points[(i + 1) % n].Point;
				double bulge = (i < n - 1 || _Closed) ? _Points[i].Bulge : 0.0;
				// chord crossing
				if ((a.Y > p.Y) != (b.Y > p.Y) && p.X < a.X + (p.Y - a.Y) * (b.X - a.X) / (b.Y - a.Y))
				{
					inside = !inside;
				}
				if (bulge != 0.0)
				{
					// the area between chord and arc: inside it flips the answer; a point on the
					// chord takes the side the chord crossing gives it (just right, else just above)
					Arc2F arc = (Arc2F)MakeSegment(a, b, bulge);
					if (Point2F.Distance(p, arc.Center) < arc.Radius)
					{
						Vector2F chord = new Vector2F(a, b);
						double side = Vector2F.Determinant(chord, new Vector2F(a, p));
						if (side == 0.0)
						{
							side = chord.Y != 0.0 ? -chord.Y : chord.X;
						}
						Vector2F am = new Vector2F(a, arc.Midpoint);
						if (Math.Sign(side) == Math.Sign(Vector2F.Determinant(chord, am)))
						{
							inside = !inside;
						}
					}
				}
			}
			return inside;
		}

		/// <summary>
		/// True when other lies inside this polyline: this is closed and other's midpoint lies
		/// within it.
		/// </summary>
		public bool PolylineInsidePolyline(Polyline other)
		{
			if (!_Closed || other == null || other._Points.Count == 0)
			{
				return false;
			}
			return PointInside(other.MidPoint());
		}

		public static Polyline[] Join(Polyline[] polys, double tol)
		{
			PolylineJoiner2 joiner = new PolylineJoiner2(new List<Polyline>(polys));
			joiner.JoinPolylines(tol);
			List<Polyline> result = new List<Polyline>(joiner.JoinedPolylines);
			for (int i = 0; i < polys.Length; i++)
			{
				if (!joiner.UsedPolylinesIndex.ContainsKey(i) && !joiner.JoinedPolylinesIndex.ContainsKey(i))
				{
					result.Add(polys[i]);
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// True when the extent is under size both ways.
		/// </summary>
		public bool SmallerThan(double size)
		{
			Point3F min = Point3F.Undefined, max = Point3F.Undefined;
			GetExtrema(ref min, ref max, null);
			return max.X - min.X < size && max.Y - min.Y < size;
		}
		#endregion

		#region Entity
		/// <summary>
		/// Draws the vertices joined by their lines and arcs; the caller sets the transforms.
		/// </summary>
		public override void Paint(ElroBex.UI.Display3D d3d)
		{
			d3d.DrawLines(RenderToPoints(d3d.PixelSize / 4.0));
		}

		/// <summary>
		/// The vertices with each arc split into chords no further than tol from it; Z runs evenly
		/// along an arc from one vertex to the next.
		/// </summary>
		internal Point3FArray RenderToPoints(double tol)
		{
			Point3FArray pts = new Point3FArray();
			int n = NumSegments;
			if (n == 0)
			{
				if (_Points.Count == 1)
				{
					pts.Add(_Points[0].Point);
				}
				return pts;
			}
			for (int i = 0; i < n; i++)
			{
				Point3F a = _Points[i].Point;
				Point3F b = _Points[(i + 1) % _Points.Count].Point;
				if (i == 0)
				{
					pts.Add(a);
				}
				object seg = GetSegment(i);
				if (seg is Arc2F)
				{
					Point3FArray arc = ((Arc2F)seg).RenderToPoints(tol);
					if (arc != null)
					{
						for (int k = 1; k < arc.Count - 1; k++)
						{
							double z = a.Z + (b.Z - a.Z) * k / (arc.Count - 1);
							pts.Add(new Point3F(arc[k].X, arc[k].Y, z));
						}
					}
				}
				pts.Add(b);
			}
			return pts;
		}

		public override Entity Clone()
		{
			return new Polyline(this);
		}

		[Browsable(false)]
		public bool CanConvertToPolylines
		{
			get { return true; }
		}

		/// <summary>
		/// A copy, with the transform baked into its points when apply_transformations is set
		/// and the transform keeps its arcs.
		/// </summary>
		public Polyline[] ConvertToPolylines(bool apply_transformations)
		{
			Polyline p = new Polyline(this);
			if (apply_transformations && p.ApplyTransformation())
			{
				p.Transform = Matrix4x4F.Identity;
			}
			return new Polyline[] { p };
		}

		/// <summary>
		/// False, leaving the points as they were, when the matrix would distort an arc.
		/// </summary>
		public override bool ApplyTransformation(Matrix4x4F m)
		{
			bool hasArcs = false;
			foreach (PolylineItem pi in _Points)
			{
				if (pi.Bulge != 0.0)
				{
					hasArcs = true;
					break;
				}
			}
			if (hasArcs && !KeepsArcs(m))
			{
				return false;
			}
			bool mirror = IsMirroring(m);
			foreach (PolylineItem pi in _Points)
			{
				pi.Point = pi.Point * m;
				if (mirror)
				{
					pi.Bulge = -pi.Bulge;
				}
			}
			return true;
		}

		public override void GetExtrema(ref Point3F min, ref Point3F max, bool apply_transformation)
		{
			GetExtrema(ref min, ref max, apply_transformation && !Transform.IsIdentity() ? Transform : null);
		}

		/// <summary>
		/// The extent of the points taken through m (none when m is null), arcs included.
		/// </summary>
		internal void GetExtrema(ref Point3F min, ref Point3F max, Matrix4x4F m)
		{
			int n = _Points.Count;
			if (n == 0)
			{
				return;
			}
			Point3F[] pts = new Point3F[n];
			for (int i = 0; i < n; i++)
			{
				pts[i] = m == null ? _Points[i].Point : _Points[i].Point * m;
				ExtendExtrema(ref min, ref max, pts[i]);
			}
			bool mirror = m != null && IsMirroring(m);
			int segments = NumSegments;
			for (int i = 0; i < segments; i++)
			{
				double bulge = _Points[i].Bulge;
				if (bulge == 0.0)
				{
					continue;
				}
				Arc2F arc = (Arc2F)MakeSegment(pts[i], pts[(i + 1) % n], mirror ? -bulge : bulge);
				Point2F amin = Point2F.Undefined, amax = Point2F.Undefined;
				arc.GetExtrema(ref amin, ref amax);
				ExtendExtrema(ref min, ref max, new Point3F(amin.X, amin.Y, pts[i].Z));
				ExtendExtrema(ref min, ref max, new Point3F(amax.X, amax.Y, pts[i].Z));
			}
		}

		/// <summary>
		/// True when m maps the XY plane onto a parallel plane without distortion.
		/// </summary>
		internal static bool KeepsArcs(Matrix4x4F m)
		{
			Point3F o = new Point3F(0, 0, 0) * m;
			Point3F x = new Point3F(1, 0, 0) * m;
			Point3F y = new Point3F(0, 1, 0) * m;
			double xx = x.X - o.X, xy = x.Y - o.Y, xz = x.Z - o.Z;
			double yx = y.X - o.X, yy = y.Y - o.Y, yz = y.Z - o.Z;
			double lx = Math.Sqrt(xx * xx + xy * xy + xz * xz);
			double ly = Math.Sqrt(yx * yx + yy * yy + yz * yz);
			const double eps = 1E-9;
			return Math.Abs(xz) <= eps * lx && Math.Abs(yz) <= eps * ly && Math.Abs(lx - ly) <= eps * Math.Max(lx, 1.0) && Math.Abs(xx * yx + xy * yy) <= eps * lx * ly;
		}
		#endregion
	}
}
