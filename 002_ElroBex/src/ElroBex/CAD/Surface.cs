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

		/// <summary>
		/// The Z of face's plane at (x, y) when the point lies in the face's plan view (edges
		/// included) and that Z lies between zmin and zmax; NaN otherwise (and for upright faces).
		/// </summary>
		public double GetZAtPoint(int face, double x, double y, double zmax, double zmin)
		{
			Triangle3F tri = GetFace(face);
			double param = 0.0;
			if (!((Triangle2F)tri).PointInTriangle(new Point2F(x, y), true, 1E-9, ref param))
			{
				return double.NaN;
			}
			double z = GetZAtPoint2(face, tri, new Point2F(x, y));
			return z >= zmin && z <= zmax ? z : double.NaN;
		}

		/// <summary>
		/// The Z of the plane of tri (face number face) above p, which the caller has found in
		/// the triangle; NaN for an upright face.
		/// </summary>
		public double GetZAtPoint2(int face, Triangle3F tri, Point2F p)
		{
			Point3F hit = tri.LinePlaneIntersection(new Point3F(p.X, p.Y, 0.0), new Point3F(p.X, p.Y, 1.0));
			return hit.IsUndefined ? double.NaN : hit.Z;
		}

		/// <summary>
		/// Every edge once (the two faces that share it walk it opposite ways) with the faces
		/// that have it; points are matched by position. With high_first the edge runs from its
		/// higher end to its lower one (SurfaceSlicer reads p1 as the top).
		/// </summary>
		public Dictionary<Line3F, List<int>> GetEdgeList3F(bool high_first)
		{
			Dictionary<Line3F, List<int>> result = new Dictionary<Line3F, List<int>>();
			for (int i = 0; i < _Faces.Length; i++)
			{
				TriangleFace f = _Faces[i];
				int[] corners = { f.A, f.B, f.C };
				for (int k = 0; k < 3; k++)
				{
					Point3F a = _Points[corners[k]];
					Point3F b = _Points[corners[(k + 1) % 3]];
					if (high_first && a.Z != b.Z ? a.Z < b.Z : _Before(b, a))
					{
						Point3F t = a;
						a = b;
						b = t;
					}
					Line3F key = new Line3F(a, b);
					List<int> faces;
					if (!result.TryGetValue(key, out faces))
					{
						faces = new List<int>();
						result.Add(key, faces);
					}
					faces.Add(i);
				}
			}
			return result;
		}

		private static bool _Before(Point3F a, Point3F b)
		{
			return a.X != b.X ? a.X < b.X : a.Y != b.Y ? a.Y < b.Y : a.Z < b.Z;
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
