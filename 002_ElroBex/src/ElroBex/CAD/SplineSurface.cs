using System;
using System.Collections.Generic;
using System.ComponentModel;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// A NURBS surface: rows of control points with a weight each. Knots are stored expanded by
	/// multiplicity.
	/// </summary>
	[Serializable]
	public class SplineSurface : Entity
	{
		private List<Point3FArray> _ControlPoints = new List<Point3FArray>();
		private double[] _UKnots = new double[0];
		private double[] _VKnots = new double[0];
		private double[][] _Weights = new double[0][];
		private int _UDegree = 3;
		private int _VDegree = 3;
		private bool _UClosed;
		private bool _VClosed;

		public SplineSurface()
		{
		}

		public SplineSurface(SplineSurface src) : base(src)
		{
			_ControlPoints = new List<Point3FArray>(src._ControlPoints.Count);
			foreach (Point3FArray row in src._ControlPoints)
			{
				Point3FArray copy = new Point3FArray(row.Count, true);
				copy.AddRange(row);
				_ControlPoints.Add(copy);
			}
			_UKnots = (double[])src._UKnots.Clone();
			_VKnots = (double[])src._VKnots.Clone();
			_Weights = new double[src._Weights.Length][];
			for (int i = 0; i < _Weights.Length; i++)
			{
				_Weights[i] = src._Weights[i] == null ? null : (double[])src._Weights[i].Clone();
			}
			_UDegree = src._UDegree;
			_VDegree = src._VDegree;
			_UClosed = src._UClosed;
			_VClosed = src._VClosed;
		}

		#region Properties
		[Category("Spline Surface")]
		public List<Point3FArray> ControlPoints
		{
			get { return _ControlPoints; }
			set { _ControlPoints = value ?? new List<Point3FArray>(); }
		}

		[Category("Spline Surface")]
		public double[] UKnots
		{
			get { return _UKnots; }
			set { _UKnots = value ?? new double[0]; }
		}

		[Category("Spline Surface")]
		public double[] VKnots
		{
			get { return _VKnots; }
			set { _VKnots = value ?? new double[0]; }
		}

		[Category("Spline Surface")]
		public double[][] Weights
		{
			get { return _Weights; }
			set { _Weights = value ?? new double[0][]; }
		}

		[Category("Spline Surface")]
		public int UDegree
		{
			get { return _UDegree; }
			set { _UDegree = value; }
		}

		[Category("Spline Surface")]
		public int VDegree
		{
			get { return _VDegree; }
			set { _VDegree = value; }
		}

		[Category("Spline Surface")]
		public bool UClosed
		{
			get { return _UClosed; }
			set { _UClosed = value; }
		}

		[Category("Spline Surface")]
		public bool VClosed
		{
			get { return _VClosed; }
			set { _VClosed = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// A triangle mesh through points of the surface: each knot span cut in steps in both
		/// directions, two triangles per cell, facing along the u by v cross product. It takes a
		/// copy of the transform.
		/// </summary>
		public Surface RenderToMesh(int steps)
		{
			int nu = _ControlPoints.Count;
			int nv = _ControlPoints[0].Count;
			List<double> us = _Parameters(_UKnots, _UDegree, nu, steps);
			List<double> vs = _Parameters(_VKnots, _VDegree, nv, steps);
			Surface s = new Surface();
			foreach (double u in us)
			{
				int uspan = Spline.FindSpan(_UKnots, _UDegree, nu, u);
				double[] ubasis = Spline.BasisFunctions(_UKnots, _UDegree, uspan, u);
				foreach (double v in vs)
				{
					int vspan = Spline.FindSpan(_VKnots, _VDegree, nv, v);
					double[] vbasis = Spline.BasisFunctions(_VKnots, _VDegree, vspan, v);
					double x = 0.0, y = 0.0, z = 0.0, w = 0.0;
					for (int a = 0; a <= _UDegree; a++)
					{
						int i = uspan - _UDegree + a;
						for (int b = 0; b <= _VDegree; b++)
						{
							int j = vspan - _VDegree + b;
							double bw = ubasis[a] * vbasis[b] * (i < _Weights.Length && j < _Weights[i].Length ? _Weights[i][j] : 1.0);
							Point3F p = _ControlPoints[i][j];
							x += bw * p.X;
							y += bw * p.Y;
							z += bw * p.Z;
							w += bw;
						}
					}
					s.Points.Add(new Point3F(x / w, y / w, z / w));
				}
			}
			int cols = vs.Count;
			List<TriangleFace> faces = new List<TriangleFace>();
			for (int i = 0; i < us.Count - 1; i++)
			{
				for (int j = 0; j < cols - 1; j++)
				{
					int k = i * cols + j;
					faces.Add(new TriangleFace(k, k + cols, k + cols + 1));
					faces.Add(new TriangleFace(k, k + cols + 1, k + 1));
				}
			}
			s.Faces = faces.ToArray();
			s.Transform = new Matrix4x4F(Transform);
			return s;
		}

		/// <summary>
		/// The parameters of the mesh along one direction: each knot span that is not empty cut
		/// in steps, and the end of the range.
		/// </summary>
		private static List<double> _Parameters(double[] knots, int degree, int n, int steps)
		{
			List<double> t = new List<double>();
			for (int k = degree; k < n; k++)
			{
				if (knots[k + 1] > knots[k])
				{
					for (int s = 0; s < steps; s++)
					{
						t.Add(knots[k] + (knots[k + 1] - knots[k]) * s / steps);
					}
				}
			}
			t.Add(knots[n]);
			return t;
		}

		public override void Paint(ElroBex.UI.Display3D d3d)
		{
			RenderToMesh(ElroBexConfig.Defaults.SplineCurveSteps).Paint(d3d);
		}

		public override Entity Clone()
		{
			return new SplineSurface(this);
		}

		public override bool ApplyTransformation(Matrix4x4F m)
		{
			foreach (Point3FArray row in _ControlPoints)
			{
				for (int i = 0; i < row.Count; i++)
				{
					row[i] = row[i] * m;
				}
			}
			return true;
		}

		/// <summary>
		/// The extent of the control points, which hold the surface.
		/// </summary>
		public override void GetExtrema(ref Point3F min, ref Point3F max, bool apply_transformation)
		{
			Matrix4x4F m = apply_transformation && !Transform.IsIdentity() ? Transform : null;
			foreach (Point3FArray row in _ControlPoints)
			{
				ExtendExtrema(ref min, ref max, row, m);
			}
		}
		#endregion
	}
}
