using System;
using System.ComponentModel;
using System.Drawing.Design;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// Single points, e.g. drill positions.
	/// </summary>
	[Serializable]
	public class PointList : Entity
	{
		private Point3FArray _Points = new Point3FArray();

		public PointList()
		{
		}

		public PointList(PointList src) : base(src)
		{
			_Points = new Point3FArray(src._Points.Count, true);
			_Points.AddRange(src._Points);
		}

		[Category("Points"), Editor(typeof(ElroBex.UI.PointListPropertyEditor), typeof(UITypeEditor))]
		public Point3FArray Points
		{
			get { return _Points; }
			set { _Points = value ?? new Point3FArray(); }
		}

		public void Add(double x, double y, double z)
		{
			_Points.Add(new Point3F(x, y, z));
		}

		/// <summary>
		/// A dot for each point.
		/// </summary>
		public override void Paint(ElroBex.UI.Display3D d3d)
		{
			foreach (Point3F p in _Points)
			{
				d3d.DrawPoint(p, d3d.LineWidth + 3f);
			}
		}

		public override Entity Clone()
		{
			return new PointList(this);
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
