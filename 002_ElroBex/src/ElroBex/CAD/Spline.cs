using System;
using System.Collections.Generic;
using System.ComponentModel;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// A NURBS curve. Knots are stored expanded by multiplicity; weights default to 1.
	/// </summary>
	[Serializable]
	public class Spline : Entity, IToPolylines
	{
		private List<Point3F> _ControlPoints = new List<Point3F>();
		private double[] _Knots = new double[0];
		private double[] _Weights = new double[0];
		private int _Degree = 3;
		private bool _Closed;

		public Spline()
		{
		}

		public Spline(Spline src) : base(src)
		{
			_ControlPoints = new List<Point3F>(src._ControlPoints);
			_Knots = (double[])src._Knots.Clone();
			_Weights = (double[])src._Weights.Clone();
			_Degree = src._Degree;
			_Closed = src._Closed;
		}

		#region Properties
		[Category("Spline")]
		public List<Point3F> ControlPoints
		{
			get { return _ControlPoints; }
			set { _ControlPoints = value ?? new List<Point3F>(); }
		}

		[Category("Spline")]
		public double[] Knots
		{
			get { return _Knots; }
			set { _Knots = value ?? new double[0]; }
		}

		[Category("Spline")]
		public double[] Weights
		{
			get { return _Weights; }
			set { _Weights = value ?? new double[0]; }
		}

		[Category("Spline")]
		public int Degree
		{
			get { return _Degree; }
			set { _Degree = value; }
		}

		[Category("Spline")]
		public bool Closed
		{
			get { return _Closed; }
			set { _Closed = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// The curve flattened to straight segments that stay within tol of it, each knot span
		/// cut in at least four; it takes a copy of the transform. A closed spline whose ends meet
		/// gives a closed polyline.
		/// </summary>
		public Polyline ToPolyline(double tol)
		{
			Polyline p = new Polyline();
			int n = _ControlPoints.Count;
			Point3F start = PointAt(_Knots[_Degree]);
			p.Add(start);
			for (int k = _Degree; k < n; k++)
			{
				if (_Knots[k + 1] > _Knots[k])
				{
					start = _AddFlattened(p, _Knots[k], start, _Knots[k + 1], PointAt(_Knots[k + 1]), tol, 0);
				}
			}
			if (_Closed)
			{
				p.CheckForClosed(tol);
			}
			p.Transform = new Matrix4x4F(Transform);
			return p;
		}

		/// <summary>
		/// Adds the points after pa up to pb, halving the parameter range while the middle point
		/// lies further than tol from the chord; returns pb.
		/// </summary>
		private Point3F _AddFlattened(Polyline p, double a, Point3F pa, double b, Point3F pb, double tol, int depth)
		{
			double m = (a + b) / 2.0;
			Point3F pm = PointAt(m);
			Vector3F chord = new Vector3F(pa, pb);
			Vector3F off = new Vector3F(pa, pm);
			double dist = chord.Length > 0.0 ? Vector3F.CrossProduct(chord, off).Length / chord.Length : off.Length;
			if (depth < 2 || (dist > tol && depth < 16))
			{
				_AddFlattened(p, a, pa, m, pm, tol, depth + 1);
				return _AddFlattened(p, m, pm, b, pb, tol, depth + 1);
			}
			p.Add(pb);
			return pb;
		}

		/// <summary>
		/// The point of the curve at parameter t, weights included.
		/// </summary>
		private Point3F PointAt(double t)
		{
			int n = _ControlPoints.Count;
			int span = FindSpan(_Knots, _Degree, n, t);
			double[] basis = BasisFunctions(_Knots, _Degree, span, t);
			double x = 0.0, y = 0.0, z = 0.0, w = 0.0;
			for (int j = 0; j <= _Degree; j++)
			{
				int i = span - _Degree + j;
				double bw = basis[j] * (i < _Weights.Length ? _Weights[i] : 1.0);
				x += bw * _ControlPoints[i].X;
				y += bw * _ControlPoints[i].Y;
				z += bw * _ControlPoints[i].Z;
				w += bw;
			}
			return new Point3F(x / w, y / w, z / w);
		}

		/// <summary>
		/// The index of the knot span [knots[i], knots[i+1]) that holds t, for n control points;
		/// the end of the range falls in the last span.
		/// </summary>
		internal static int FindSpan(double[] knots, int degree, int n, double t)
		{
			if (t >= knots[n])
			{
				int last = n - 1;
				while (last > degree && knots[last] >= knots[n])
				{
					last--;
				}
				return last;
			}
			if (t <= knots[degree])
			{
				return degree;
			}
			int low = degree;
			int high = n;
			int mid = (low + high) / 2;
			while (t < knots[mid] || t >= knots[mid + 1])
			{
				if (t < knots[mid])
				{
					high = mid;
				}
				else
				{
					low = mid;
				}
				mid = (low + high) / 2;
			}
			return mid;
		}

		/// <summary>
		/// The degree + 1 basis functions that are not zero on the span at t (Cox-de Boor).
		/// </summary>
		internal static double[] BasisFunctions(double[] knots, int degree, int span, double t)
		{
			double[] basis = new double[degree + 1];
			double[] left = new double[degree + 1];
			double[] right = new double[degree + 1];
			basis[0] = 1.0;
			for (int j = 1; j <= degree; j++)
			{
				left[j] = t - knots[span + 1 - j];
				right[j] = knots[span + j] - t;
				double saved = 0.0;
				for (int r = 0; r < j; r++)
				{
					double temp = basis[r] / (right[r + 1] + left[j - r]);
					basis[r] = saved + right[r + 1] * temp;
					saved = left[j - r] * temp;
				}
				basis[j] = saved;
			}
			return basis;
		}

		public override void Paint(ElroBex.UI.Display3D d3d)
		{
			ToPolyline(ElroBexConfig.Defaults.SplineToPolylineTolerance).Paint(d3d);
		}

		public override Entity Clone()
		{
			return new Spline(this);
		}

		[Browsable(false)]
		public bool CanConvertToPolylines
		{
			get { return true; }
		}

		public Polyline[] ConvertToPolylines(bool apply_transformations)
		{
			return ToPolyline(ElroBexConfig.Defaults.SplineToPolylineTolerance).ConvertToPolylines(apply_transformations);
		}

		public override bool ApplyTransformation(Matrix4x4F m)
		{
			for (int i = 0; i < _ControlPoints.Count; i++)
			{
				_ControlPoints[i] = _ControlPoints[i] * m;
			}
			return true;
		}

		/// <summary>
		/// The extent of the control points, which hold the curve.
		/// </summary>
		public override void GetExtrema(ref Point3F min, ref Point3F max, bool apply_transformation)
		{
			ExtendExtrema(ref min, ref max, _ControlPoints, apply_transformation && !Transform.IsIdentity() ? Transform : null);
		}
		#endregion
	}
}
