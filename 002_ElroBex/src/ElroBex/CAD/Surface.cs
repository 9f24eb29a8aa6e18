using System;
using System.Collections.Generic;
using System.ComponentModel;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// A triangle mesh: points and faces that index them.
	/// </summary>
	[Serializable]
	public class Surface : Entity
	{
		private Point3FArray _Points = new Point3FArray();
		private TriangleFace[] _Faces = new TriangleFace[0];

		public Surface()
		{
		}

		public Surface(Surface src) : base(src)
		{
			_Points = new Point3FArray(src._Points.Count, true);
			_Points.AddRange(src._Points);
			_Faces = (TriangleFace[])src._Faces.Clone();
		}

		#region Properties
		[Category("Surface")]
		public Point3FArray Points
		{
			get { return _Points; }
			set { _Points = value ?? new Point3FArray(); }
		}

		[Category("Surface")]
		public TriangleFace[] Faces
		{
			get { return _Faces; }
			set { _Faces = value ?? new TriangleFace[0]; }
		}
		#endregion

		#region Methods
		public Triangle3F GetFace(int i)
		{
			TriangleFace f = _Faces[i];
			return new Triangle3F(_Points[f.A], _Points[f.B], _Points[f.C]);
		}

		/// <summary>
		/// The unit normal of face i, by the right-hand rule over A, B, C.
		/// </summary>
		public Vector3F Normal(int i)
		{
			TriangleFace f = _Faces[i];
			Vector3F ab = new Vector3F(_Points[f.A], _Points[f.B]);
			Vector3F ac = new Vector3F(_Points[f.A], _Points[f.C]);
			return Vector3F.CrossProduct(ab, ac).Unit();
		}

		/// <summary>
		/// Turns every face over by swapping its B and C corners.
		/// </summary>
		public void InvertFaces()
		{
			for (int i = 0; i < _Faces.Length; i++)
			{
				int b = _Faces[i].B;
				_Faces[i].B = _Faces[i].C;
				_Faces[i].C = b;
			}
		}

		public double GetZAtPoint(int face, double x, double y, double zmax, double zmin)
		{
			throw new NotImplementedException();
		}

		public double GetZAtPoint2(int face, Triangle3F tri, Point2F p)
		{
			throw new NotImplementedException();
		}

		public Dictionary<Line3F, List<int>> GetEdgeList3F(bool b)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// In wireframe the triangle edges; else the triangles filled back to front, lighter the more
		/// they face the viewer.
		/// </summary>
		public override void Paint(ElroBex.UI.Display3D d3d)
		{
			if (d3d.Wireframe)
			{
				foreach (TriangleFace f in _Faces)
				{
					Point3FArray tri = new Point3FArray(4, true);
					tri.Add(_Points[f.A]);
					tri.Add(_Points[f.B]);
					tri.Add(_Points[f.C]);
					tri.Add(_Points[f.A]);
					d3d.DrawLines(tri);
				}
				return;
			}
			int n = _Faces.Length;
			double[] depth = new double[n];
			int[] order = new int[n];
			for (int i = 0; i < n; i++)
			{
				order[i] = i;
				depth[i] = d3d.Depth(_Points[_Faces[i].A]) + d3d.Depth(_Points[_Faces[i].B]) + d3d.Depth(_Points[_Faces[i].C]);
			}
			Array.Sort(depth, order);
			System.Drawing.Color c = d3d.LineColor;
			foreach (int i in order)
			{
				TriangleFace f = _Faces[i];
				Point3F a = d3d.Project(_Points[f.A]);
				Point3F b = d3d.Project(_Points[f.B]);
				Point3F cc = d3d.Project(_Points[f.C]);
				double nx = (b.Y - a.Y) * (cc.Z - a.Z) - (b.Z - a.Z) * (cc.Y - a.Y);
				double ny = (b.Z - a.Z) * (cc.X - a.X) - (b.X - a.X) * (cc.Z - a.Z);
				double nz = (b.X - a.X) * (cc.Y - a.Y) - (b.Y - a.Y) * (cc.X - a.X);
				double len = Math.Sqrt(nx * nx + ny * ny + nz * nz);
				double light = len > 0.0 ? 0.35 + 0.65 * Math.Abs(nz) / len : 0.35;
				System.Drawing.Color shade = System.Drawing.Color.FromArgb(c.A, (int)(c.R * light), (int)(c.G * light), (int)(c.B * light));
				d3d.FillPolygon(new Point3F[] { _Points[f.A], _Points[f.B], _Points[f.C] }, shade);
			}
		}

		public override Entity Clone()
		{
			return new Surface(this);
		}

		/// <summary>
		/// A mirroring matrix also turns the faces over, so the normals keep their side.
		/// </summary>
		public override bool ApplyTransformation(Matrix4x4F m)
		{
			for (int i = 0; i < _Points.Count; i++)
			{
				_Points[i] = _Points[i] * m;
			}
			if (IsMirroring3D(m))
			{
				InvertFaces();
			}
			return true;
		}

		public override void GetExtrema(ref Point3F min, ref Point3F max, bool apply_transformation)
		{
			ExtendExtrema(ref min, ref max, _Points, apply_transformation && !Transform.IsIdentity() ? Transform : null);
		}

		private static bool IsMirroring3D(Matrix4x4F m)
		{
			Point3F o = new Point3F(0, 0, 0) * m;
			Vector3F x = new Vector3F(o, new Point3F(1, 0, 0) * m);
			Vector3F y = new Vector3F(o, new Point3F(0, 1, 0) * m);
			Vector3F z = new Vector3F(o, new Point3F(0, 0, 1) * m);
			return Vector3F.DotProduct(Vector3F.CrossProduct(x, y), z) < 0.0;
		}
		#endregion
	}
}
