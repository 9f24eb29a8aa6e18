using System;
using System.ComponentModel;
using System.Drawing.Design;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// Straight segments through a list of points.
	/// </summary>
	[Serializable]
	public class Line : Entity, IToPolylines
	{
		private Point3FArray _Points = new Point3FArray();

		public Line()
		{
		}

		public Line(Point3F a, Point3F b)
		{
			_Points.Add(a);
			_Points.Add(b);
		}

		public Line(double x1, double y1, double x2, double y2)
		{
			_Points.Add(new Point3F(x1, y1, 0.0));
			_Points.Add(new Point3F(x2, y2, 0.0));
		}

		/// <summary>
		/// n points at the origin, ready to be written by index.
		/// </summary>
		public Line(int n)
		{
			_Points = new Point3FArray(n);
		}

		public Line(Line src) : base(src)
		{
			_Points = new Point3FArray(src._Points.Count, true);
			_Points.AddRange(src._Points);
		}

		[Category("Line"), Editor(typeof(ElroBex.UI.PointListPropertyEditor), typeof(UITypeEditor))]
		public Point3FArray Points
		{
			get { return _Points; }
			set { _Points = value ?? new Point3FArray(); }
		}

		public override void Paint(ElroBex.UI.Display3D d3d)
		{
			d3d.DrawLines(_Points);
		}

		public override Entity Clone()
		{
			return new Line(this);
		}

		[Browsable(false)]
		public bool CanConvertToPolylines
		{
			get { return true; }
		}

		public Polyline[] ConvertToPolylines(bool apply_transformations)
		{
			Polyline p = new Polyline();
			foreach (Point3F pt in _Points)
			{
				p.Add(pt);
			}
			p.Transform = Transform;
			return p.ConvertToPolylines(apply_transformations);
		}

		public override bool ApplyTransformation(Matrix4x4F m)
		{
			for (int i = 0; i < _Points.Count; i++)
			{
				_Points[i] = _Points[i] * m;
			}
			return true;
		}

		public override void GetExtrema(ref Point3F min, ref Point3F max, bool apply_transformation)
		{
			ExtendExtrema(ref min, ref max, _Points, apply_transformation && !Transform.IsIdentity() ? Transform : null);
		}
	}
}
