using System;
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
	public class Polyline : Entity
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

		public int InsertPoint(Point2F p, double tol)
		{
			throw new NotImplementedException();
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

		public Polyline GetSegment(double start, double end)
		{
			throw new NotImplementedException();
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

		public double GetParametricPoint(Point2F p, ref Vector2F normal)
		{
			throw new NotImplementedException();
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
		public Polyline RemoveArcs(double tol)
		{
			throw new NotImplementedException();
		}

		public Polyline[] SplitAtPoint(Point2F p, double tol)
		{
			throw new NotImplementedException();
		}

		public Polyline[] SplitAtPoints(Point2F[] p, double tol)
		{
			throw new NotImplementedException();
		}

		public Polyline[] SplitAtPoints3D(Point2F[] p, double tol)
		{
			throw new NotImplementedException();
		}

		public static Point2F[] PolylineIntersections(Polyline a, Polyline b, double tol)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// True when other lies inside this polyline.
		/// </summary>
		public bool PolylineInsidePolyline(Polyline other)
		{
			throw new NotImplementedException();
		}

		public static Polyline[] Join(Polyline[] polys, double tol)
		{
			throw new NotImplementedException();
		}

		public bool SmallerThan(double size)
		{
			throw new NotImplementedException();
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
