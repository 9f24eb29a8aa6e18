using System;
using System.ComponentModel;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// An axis-aligned rectangle kept as a closed counter-clockwise polyline, starting at the
	/// lower left; a corner radius rounds every corner. Changing a dimension rebuilds the points.
	/// </summary>
	[Serializable]
	public class PolyRectangle : Polyline
	{
		private Point3F _LowerLeft;
		private double _Width;
		private double _Height;
		private double _CornerRadius;

		public PolyRectangle()
		{
			Closed = true;
		}

		public PolyRectangle(Point3F lowerLeft, double width, double height)
		{
			_LowerLeft = lowerLeft;
			_Width = width;
			_Height = height;
			Closed = true;
			BuildPoints();
		}

		public PolyRectangle(PolyRectangle src) : base(src)
		{
			_LowerLeft = src._LowerLeft;
			_Width = src._Width;
			_Height = src._Height;
			_CornerRadius = src._CornerRadius;
		}

		#region Properties
		[Category("Rectangle")]
		public Point3F LowerLeft
		{
			get { return _LowerLeft; }
			set
			{
				_LowerLeft = value;
				BuildPoints();
			}
		}

		[Category("Rectangle")]
		public double Width
		{
			get { return _Width; }
			set
			{
				_Width = value;
				BuildPoints();
			}
		}

		[Category("Rectangle")]
		public double Height
		{
			get { return _Height; }
			set
			{
				_Height = value;
				BuildPoints();
			}
		}

		[Category("Rectangle")]
		public double CornerRadius
		{
			get { return _CornerRadius; }
			set
			{
				_CornerRadius = value;
				BuildPoints();
			}
		}
		#endregion

		#region Methods
		public override void Update()
		{
			BuildPoints();
			base.Update();
		}

		public override Entity Clone()
		{
			return new PolyRectangle(this);
		}

		/// <summary>
		/// Only a move and a scale along the axes keep the rectangle axis-aligned; anything else
		/// returns false and leaves it as it was.
		/// </summary>
		public override bool ApplyTransformation(Matrix4x4F m)
		{
			Point3F o = new Point3F(0, 0, 0) * m;
			Point3F x = new Point3F(1, 0, 0) * m;
			Point3F y = new Point3F(0, 1, 0) * m;
			const double eps = 1E-9;
			double sx = x.X - o.X;
			double sy = y.Y - o.Y;
			if (Math.Abs(x.Y - o.Y) > eps || Math.Abs(x.Z - o.Z) > eps || Math.Abs(y.X - o.X) > eps || Math.Abs(y.Z - o.Z) > eps || sx <= 0.0 || sy <= 0.0)
			{
				return false;
			}
			if (_CornerRadius != 0.0 && Math.Abs(sx - sy) > eps * Math.Max(sx, 1.0))
			{
				return false;
			}
			_LowerLeft = _LowerLeft * m;
			_Width *= sx;
			_Height *= sy;
			_CornerRadius *= sx;
			BuildPoints();
			return true;
		}

		private void BuildPoints()
		{
			double x = _LowerLeft.X, y = _LowerLeft.Y, z = _LowerLeft.Z;
			double w = _Width, h = _Height;
			double r = Math.Min(Math.Abs(_CornerRadius), Math.Min(Math.Abs(w), Math.Abs(h)) / 2.0);
			PolylineItemList pts = new PolylineItemList();
			if (r <= 0.0)
			{
				pts.Add(new PolylineItem(new Point3F(x, y, z)));
				pts.Add(new PolylineItem(new Point3F(x + w, y, z)));
				pts.Add(new PolylineItem(new Point3F(x + w, y + h, z)));
				pts.Add(new PolylineItem(new Point3F(x, y + h, z)));
			}
			else
			{
				double bulge = Math.Tan(Math.PI / 8.0);
				pts.Add(new PolylineItem(new Point3F(x + r, y, z)));
				pts.Add(new PolylineItem(new Point3F(x + w - r, y, z), bulge));
				pts.Add(new PolylineItem(new Point3F(x + w, y + r, z)));
				pts.Add(new PolylineItem(new Point3F(x + w, y + h - r, z), bulge));
				pts.Add(new PolylineItem(new Point3F(x + w - r, y + h, z)));
				pts.Add(new PolylineItem(new Point3F(x + r, y + h, z), bulge));
				pts.Add(new PolylineItem(new Point3F(x, y + h - r, z)));
				pts.Add(new PolylineItem(new Point3F(x, y + r, z), bulge));
			}
			Points = pts;
			Closed = true;
		}
		#endregion
	}
}
