using System;
using System.ComponentModel;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// A circular arc: centre, radius, start angle and sweep, both angles in degrees; a negative
	/// sweep runs clockwise.
	/// </summary>
	[Serializable]
	public class Arc : Entity, IToPolylines
	{
		public enum Direction
		{
			CW,
			CCW
		}

		private Point3F _Point;
		private double _Radius;
		private double _Start;
		private double _Sweep;

		public Arc()
		{
		}

		public Arc(Point2F center, Point2F start, Point2F end, Arc.Direction dir)
		{
			Arc2F a = new Arc2F(center, start, end, dir == Direction.CW ? RotationDirection.CW : RotationDirection.CCW);
			_Point = new Point3F(center.X, center.Y, 0.0);
			_Radius = center.DistanceTo(start);
			_Start = a.Start;
			_Sweep = a.Sweep;
		}

		public Arc(Arc src) : base(src)
		{
			_Point = src._Point;
			_Radius = src._Radius;
			_Start = src._Start;
			_Sweep = src._Sweep;
		}

		#region Properties
		/// <summary>
		/// The centre.
		/// </summary>
		[Category("Arc")]
		public Point3F Point
		{
			get { return _Point; }
			set { _Point = value; }
		}

		[Category("Arc")]
		public double Radius
		{
			get { return _Radius; }
			set { _Radius = value; }
		}

		[Category("Arc")]
		public double Start
		{
			get { return _Start; }
			set { _Start = value; }
		}

		[Category("Arc")]
		public double Sweep
		{
			get { return _Sweep; }
			set { _Sweep = value; }
		}
		#endregion

		#region Methods
		private Point3F PointAt(double angle)
		{
			double a = angle * Math.PI / 180.0;
			return new Point3F(_Point.X + _Radius * Math.Cos(a), _Point.Y + _Radius * Math.Sin(a), _Point.Z);
		}

		public override void Paint(ElroBex.UI.Display3D d3d)
		{
			Point3FArray pts = new Arc2F(_Point, _Radius, _Start, _Sweep).RenderToPoints(d3d.PixelSize / 4.0);
			if (pts == null)
			{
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
			return new Arc(this);
		}

		[Browsable(false)]
		public bool CanConvertToPolylines
		{
			get { return true; }
		}

		public Polyline[] ConvertToPolylines(bool apply_transformations)
		{
			Polyline p = new Polyline();
			p.Add(PointAt(_Start), Math.Tan(_Sweep * Math.PI / 180.0 / 4.0));
			p.Add(PointAt(_Start + _Sweep));
			p.Transform = Transform;
			return p.ConvertToPolylines(apply_transformations);
		}

		/// <summary>
		/// False when the matrix would distort or tilt the arc.
		/// </summary>
		public override bool ApplyTransformation(Matrix4x4F m)
		{
			if (!Polyline.KeepsArcs(m))
			{
				return false;
			}
			Point3F c = _Point * m;
			Point3F s = PointAt(_Start) * m;
			_Radius = Point3F.Distance(c, s);
			_Start = Math.Atan2(s.Y - c.Y, s.X - c.X) * 180.0 / Math.PI;
			if (Entity.IsMirroring(m))
			{
				_Sweep = -_Sweep;
			}
			_Point = c;
			return true;
		}

		public override void GetExtrema(ref Point3F min, ref Point3F max, bool apply_transformation)
		{
			double bulge = Math.Tan(_Sweep * Math.PI / 180.0 / 8.0);
			Polyline p = new Polyline();
			p.Add(PointAt(_Start), bulge);
			p.Add(PointAt(_Start + _Sweep / 2.0), bulge);
			p.Add(PointAt(_Start + _Sweep));
			p.GetExtrema(ref min, ref max, apply_transformation ? Transform : null);
		}
		#endregion
	}
}
