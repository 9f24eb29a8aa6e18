using System;
using System.Xml.Serialization;
using ElroBex.CAD;
using ElroBex.Geom;

namespace ElroBex.CAM
{
	/// <summary>
	/// One holding tab of a profile: a position on one of the profile's entities, given as a
	/// parametric point along the entity's polyline, with the normal there. The tab rectangle is
	/// centred on Point; its length runs along Normal, its width along the path.
	/// </summary>
	[Serializable]
	public class HoldingTab
	{
		private EntityIdentifier _ParentEntityID;

		private double _ParametricPoint;

		private Vector2F _Normal = Vector2F.Undefined;

		private bool _NormalInverted;

		private bool _Broken;

		internal Point3F _Point = Point3F.Undefined;

		public HoldingTab()
		{
		}

		public EntityIdentifier ParentEntityID
		{
			get
			{
				return this._ParentEntityID;
			}
			set
			{
				this._ParentEntityID = value;
			}
		}

		public double ParametricPoint
		{
			get
			{
				return this._ParametricPoint;
			}
			set
			{
				this._ParametricPoint = value;
			}
		}

		public Vector2F Normal
		{
			get
			{
				return this._Normal;
			}
			set
			{
				this._Normal = value;
			}
		}

		/// <summary>
		/// The tab position on the toolpath; Undefined until the toolpath is generated.
		/// </summary>
		[XmlIgnore]
		public Point3F Point
		{
			get
			{
				return this._Point;
			}
		}

		[XmlIgnore]
		public bool NormalInverted
		{
			get
			{
				return this._NormalInverted;
			}
			set
			{
				this._NormalInverted = value;
			}
		}

		[XmlIgnore]
		public bool Broken
		{
			get
			{
				return this._Broken;
			}
			set
			{
				this._Broken = value;
			}
		}

		/// <summary>
		/// Places the tab on the polyline of its parent entity, at its parametric point; Undefined
		/// when the entity is gone.
		/// </summary>
		internal void _SetPoint(CADFile cadfile)
		{
			Entity e = cadfile.FindPrimitive(this._ParentEntityID.EntityID);
			Polyline parent = e == null ? null : PolylineUtils.GetPolyline(e, false, true, this._ParentEntityID);
			this._Point = parent == null ? Point3F.Undefined : parent.PointAtLength(this._ParametricPoint * parent.GetPerimeter());
		}

		/// <summary>
		/// The unit vector across the tab, along the path.
		/// </summary>
		private Vector2F _Across
		{
			get
			{
				return this._Normal.Unit().Normal();
			}
		}

		/// <summary>
		/// True when p lies in the tab rectangle of the given width (along the path) and length
		/// (along Normal).
		/// </summary>
		internal bool _PointInTabArea(Point2F p, double width, double length)
		{
			Vector2F v = new Vector2F((Point2F)this._Point, p);
			return Math.Abs(Vector2F.DotProduct(v, this._Normal.Unit())) <= length / 2.0
				&& Math.Abs(Vector2F.DotProduct(v, this._Across)) <= width / 2.0;
		}

		/// <summary>
		/// The edge of the tab rectangle parallel to Normal, offset across it by offset.
		/// </summary>
		internal Line2F _GetTabEdge(double length, double offset)
		{
			Vector2F n = this._Normal.Unit();
			Vector2F a = this._Across;
			Point2F c = new Point2F(this._Point.X + a.X * offset, this._Point.Y + a.Y * offset);
			return new Line2F(c.X - n.X * length / 2.0, c.Y - n.Y * length / 2.0, c.X + n.X * length / 2.0, c.Y + n.Y * length / 2.0);
		}

		/// <summary>
		/// Where the toolpath crosses the edge, or null when it does not.
		/// </summary>
		internal _TabLineIntersection _GetTabLineIntersection(Polyline tp, Line2F edge)
		{
			double length = 0.0, total = tp.GetPerimeter();
			int n = tp.NumSegments;
			for (int i = 0; i < n; i++)
			{
				object seg = tp.GetSegment(i);
				Point2F hit = Point2F.Undefined;
				if (seg is Line2F)
				{
					hit = Line2F.Intersect((Line2F)seg, edge).p1;
				}
				else if (seg is Arc2F)
				{
					hit = ((Arc2F)seg).LineIntersect(edge, 1E-9).p1;
				}
				if (!hit.IsUndefined)
				{
					Polyline piece = new Polyline();
					piece.Add(tp.Points[i].Point, tp.Points[i].Bulge);
					piece.Add(tp.Points[(i + 1) % tp.Points.Count].Point);
					Vector2F normal = Vector2F.Undefined;
					double t = piece.GetParametricPoint(hit, ref normal);
					double seglen = tp.SegmentLength(i);
					_TabLineIntersection r = new _TabLineIntersection();
					Point3F p = piece.PointAtLength(t * seglen);
					r.P = new Point3F(hit.X, hit.Y, p.Z);
					r.Parametric = total > 0.0 ? (length + t * seglen) / total : 0.0;
					r.Edge = edge;
					return r;
				}
				length += tp.SegmentLength(i);
			}
			return null;
		}

		/// <summary>
		/// The toolpath end lying inside the tab rectangle (Edge left Undefined), or null.
		/// </summary>
		internal _TabLineIntersection _GetTabLineIntersectionClosestEnd(Polyline tp, double width, double length)
		{
			if (tp.Closed)
				return null;
			bool first = this._PointInTabArea((Point2F)tp.FirstPoint, width, length);
			bool last = this._PointInTabArea((Point2F)tp.LastPoint, width, length);
			if (!first && !last)
				return null;
			if (first && last)
				first = Point2F.Distance((Point2F)tp.FirstPoint, (Point2F)this._Point) <= Point2F.Distance((Point2F)tp.LastPoint, (Point2F)this._Point);
			_TabLineIntersection r = new _TabLineIntersection();
			r.P = first ? tp.FirstPoint : tp.LastPoint;
			r.Parametric = first ? 0.0 : 1.0;
			return r;
		}
	}
}
