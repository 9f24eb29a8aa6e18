using System;
using System.ComponentModel;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	[Serializable]
	public class Circle : Entity, IToPolylines
	{
		private Point3F _Point;
		private double _Radius;

		public Circle()
		{
		}

		public Circle(Point3F center, double r)
		{
			_Point = center;
			_Radius = r;
		}

		public Circle(double x, double y, double r)
		{
			_Point = new Point3F(x, y, 0.0);
			_Radius = r;
		}

		public Circle(Circle src) : base(src)
		{
			_Point = src._Point;
			_Radius = src._Radius;
		}

		#region Properties
		/// <summary>
		/// The centre.
		/// </summary>
		[Category("Circle")]
		public Point3F Point
		{
			get { return _Point; }
			set { _Point = value; }
		}

		[Category("Circle")]
		public double Radius
		{
			get { return _Radius; }
			set { _Radius = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// A closed counter-clockwise polyline of two half circles, starting at the left; it takes
		/// a copy of the transform.
		/// </summary>
		public Polyline ToPolyline()
		{
			Polyline p = new Polyline();
			p.Add(new Point3F(_Point.X - _Radius, _Point.Y, _Point.Z), 1.0);
			p.Add(new Point3F(_Point.X + _Radius, _Point.Y, _Point.Z), 1.0);
			p.Closed = true;
			p.Transform = new Matrix4x4F(Transform);
			return p;
		}

		public override void Paint(ElroBex.UI.Display3D d3d)
		{
			Point3FArray pts = new Arc2F(_Point, _Radius, 0.0, 360.0).RenderToPoints(d3d.PixelSize / 4.0);
			if (pts == null)
			{
				d3d.DrawPoint(_Point, d3d.LineWidth + 2f);
				return;
			}
			for (int i = 0; i < pts.Count; i++)
			{
				pts[i] = new Point3F(pts[i].X, pts[i].Y, _Point.Z);
			}
			d3d.DrawLines(pts);
		}

		public override Entity Clone()
		{
			return new Circle(this);
		}

		[Browsable(false)]
		public bool CanConvertToPolylines
		{
			get { return true; }
		}

		public Polyline[] ConvertToPolylines(bool apply_transformations)
		{
			return ToPolyline().ConvertToPolylines(apply_transformations);
		}

		/// <summary>
		/// False when the matrix would turn the circle into an ellipse or tilt it.
		/// </summary>
		public override bool ApplyTransformation(Matrix4x4F m)
		{
			if (!Polyline.KeepsArcs(m))
			{
				return false;
			}
			Point3F c = _Point * m;
			Point3F e = new Point3F(_Point.X + _Radius, _Point.Y, _Point.Z) * m;
			_Point = c;
			_Radius = Point3F.Distance(c, e);
			return true;
		}

		public override void GetExtrema(ref Point3F min, ref Point3F max, bool apply_transformation)
		{
			Polyline p = ToPolyline();
			p.GetExtrema(ref min, ref max, apply_transformation);
		}
		#endregion
	}
}
