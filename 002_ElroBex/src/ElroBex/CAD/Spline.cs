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
	public class Spline : Entity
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
		public Polyline ToPolyline(double tol)
		{
			throw new NotImplementedException();
		}

		public override void Paint(ElroBex.UI.Display3D d3d)
		{
			ToPolyline(ElroBexConfig.Defaults.SplineToPolylineTolerance).Paint(d3d);
		}

		public override Entity Clone()
		{
			return new Spline(this);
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
