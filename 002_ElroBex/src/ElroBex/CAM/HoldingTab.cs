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
		/// True when p lies in the tab rectangle of the given width (along the path) and length
		/// (along Normal).
		/// </summary>
		internal bool _PointInTabArea(Point2F p, double width, double length)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The edge of the tab rectangle parallel to Normal, offset across it by offset.
		/// </summary>
		internal Line2F _GetTabEdge(double length, double offset)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Where the toolpath crosses the edge, or null when it does not.
		/// </summary>
		internal _TabLineIntersection _GetTabLineIntersection(Polyline tp, Line2F edge)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The toolpath end lying inside the tab rectangle (Edge left Undefined), or null.
		/// </summary>
		internal _TabLineIntersection _GetTabLineIntersectionClosestEnd(Polyline tp, double width, double length)
		{
			throw new NotImplementedException();
		}
	}
}
