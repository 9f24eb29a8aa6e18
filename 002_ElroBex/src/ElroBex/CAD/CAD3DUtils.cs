using System;
using System.Collections.Generic;
using ElroBex.Geom;
using ElroBex.UI;

namespace ElroBex.CAD
{
	/// <summary>
	/// Surfaces built from regions: extrude, extrude solid, fill, and the meshes STEP import uses.
	/// </summary>
	public static class CAD3DUtils
	{
		public static void Extrude(ICADView view)
		{
			_Extrude(view, false);
		}

		public static void ExtrudeSolid(ICADView view)
		{
			_Extrude(view, true);
		}

		/// <summary>
		/// Fills the selected regions and closed shapes with flat triangle meshes.
		/// </summary>
		public static void RegionsToSurface(ICADView view)
		{
			List<Region> regions = RegionUtils.SelectedRegions(view);
			if (regions == null)
			{
				return;
			}
			List<Entity> result = new List<Entity>();
			foreach (Region r in regions)
			{
				Surface s = RegionToSurface(r, ElroBexConfig.Defaults.GeneralTolerance * 100.0);
				if (s != null)
				{
					s.Transform = new Matrix4x4F(r.Transform);
					result.Add(s);
				}
			}
			PolylineUtils._Replace(view, "Fill", result, null);
		}

		private static void _Extrude(ICADView view, bool solid)
		{
			List<Region> regions = RegionUtils.SelectedRegions(view);
			if (regions == null)
			{
				return;
			}
			object value = ThisApplication.PromptForValue("Extrude", "Height", typeof(double));
			if (value == null)
			{
				return;
			}
			double height = Convert.ToDouble(value);
			List<Entity> result = new List<Entity>();
			foreach (Region r in regions)
			{
				Surface s = ExtrudeRegion(r, height, solid, ElroBexConfig.Defaults.GeneralTolerance * 100.0);
				s.Transform = new Matrix4x4F(r.Transform);
				result.Add(s);
			}
			PolylineUtils._Replace(view, solid ? "Extrude Solid" : "Extrude", result, null);
		}

		/// <summary>
		/// The walls swept by the region's curves from their height up by height; with solid the
		/// region itself closes the bottom and top.
		/// </summary>
		public static Surface ExtrudeRegion(Region r, double height, bool solid, double resolution)
		{
			Surface s = new Surface();
			List<TriangleFace> faces = new List<TriangleFace>();
			foreach (Polyline curve in _Curves(r))
			{
				Polyline flat = curve.RemoveArcs(resolution);
				int n = flat.Points.Count;
				int segments = flat.Closed ? n : n - 1;
				int first = s.Points.Count;
				foreach (PolylineItem pi in flat.Points)
				{
					s.Points.Add(pi.Point);
					s.Points.Add(new Point3F(pi.Point.X, pi.Point.Y, pi.Point.Z + height));
				}
				for (int i = 0; i < segments; i++)
				{
					int a = first + 2 * i, b = first + 2 * ((i + 1) % n);
					faces.Add(new TriangleFace(a, b, b + 1));
					faces.Add(new TriangleFace(a, b + 1, a + 1));
				}
			}
			if (solid)
			{
				Surface cap = RegionToSurface(r, resolution);
				if (cap != null)
				{
					foreach (bool top in new bool[] { false, true })
					{
						int first = s.Points.Count;
						foreach (Point3F p in cap.Points)
						{
							s.Points.Add(new Point3F(p.X, p.Y, p.Z + (top ? height : 0.0)));
						}
						foreach (TriangleFace f in cap.Faces)
						{
							faces.Add(top ? new TriangleFace(first + f.A, first + f.B, first + f.C) : new TriangleFace(first + f.A, first + f.C, first + f.B));
						}
					}
				}
			}
			s.Faces = faces.ToArray();
			return s;
		}

		/// <summary>
		/// Flat triangle mesh of the region in its own XY plane.
		/// </summary>
		public static Surface RegionToSurface(Region r, double resolution)
		{
			if (r == null || r.OuterCurve == null)
			{
				return null;
			}
			Point3F min = Point3F.Undefined, max = Point3F.Undefined;
			r.OuterCurve.GetExtrema(ref min, ref max, null);
			Surface s = RegionToCylinderSurface(r, resolution, min.X, max.X, min.Y, max.Y, 0.0, 0.0);
			if (s != null)
			{
				double z = r.OuterCurve.FirstPoint.Z;
				for (int i = 0; i < s.Points.Count; i++)
				{
					s.Points[i] = new Point3F(s.Points[i].X, s.Points[i].Y, z);
				}
			}
			return s;
		}

		/// <summary>
		/// Meshes the region over the box x0..x1, y0..y1 with grid lines every stepX / stepY (0 for
		/// none); the points stay in region coordinates for the caller to map.
		/// </summary>
		/// <remarks>
		/// The region (arcs flattened to resolution) is cut into vertical strips at every vertex
		/// and grid line; in a strip no edges cross, so the edges spanning it, sorted by height,
		/// pair off (even-odd) into trapezoids, each cut at the horizontal grid lines and split
		/// into two triangles. Faces turn counter-clockwise seen from +Z. Null when nothing is
		/// inside.
		/// </remarks>
		public static Surface RegionToCylinderSurface(Region r, double resolution, double x0, double x1, double y0, double y1, double stepX, double stepY)
		{
			if (r == null || r.OuterCurve == null)
			{
				return null;
			}
			List<Line2F> edges = new List<Line2F>();
			List<double> xs = new List<double>();
			foreach (Polyline curve in _Curves(r))
			{
				Polyline flat = curve.RemoveArcs(resolution);
				int n = flat.Points.Count;
				for (int i = 0; i < n; i++)
				{
					Point2F a = flat.Points[i].Point;
					Point2F b = flat.Points[(i + 1) % n].Point;
					xs.Add(a.X);
					if (a.X != b.X)
					{
						edges.Add(a.X < b.X ? new Line2F(a, b) : new Line2F(b, a));
					}
				}
			}
			if (stepX > 0.0)
			{
				for (double x = x0 + stepX; x < x1; x += stepX)
				{
					xs.Add(x);
				}
			}
			xs.Sort();
			Surface s = new Surface();
			List<TriangleFace> faces = new List<TriangleFace>();
			for (int k = 0; k + 1 < xs.Count; k++)
			{
				double xa = xs[k], xb = xs[k + 1];
				if (xb - xa <= 1E-12)
				{
					continue;
				}
				// (y at xa, y at xb) of every edge across the strip, bottom to top
				List<double[]> cuts = new List<double[]>();
				foreach (Line2F e in edges)
				{
					if (e.p1.X <= xa && e.p2.X >= xb)
					{
						double fa = (xa - e.p1.X) / (e.p2.X - e.p1.X), fb = (xb - e.p1.X) / (e.p2.X - e.p1.X);
						cuts.Add(new double[] { e.p1.Y + (e.p2.Y - e.p1.Y) * fa, e.p1.Y + (e.p2.Y - e.p1.Y) * fb });
					}
				}
				cuts.Sort((p, q) => (p[0] + p[1]).CompareTo(q[0] + q[1]));
				for (int c = 0; c + 1 < cuts.Count; c += 2)
				{
					double[] lo = cuts[c], hi = cuts[c + 1];
					int parts = 1;
					if (stepY > 0.0)
					{
						parts = Math.Max(1, (int)Math.Ceiling(Math.Max(hi[0] - lo[0], hi[1] - lo[1]) / stepY - 1E-9));
					}
					for (int m = 0; m < parts; m++)
					{
						double f0 = (double)m / parts, f1 = (double)(m + 1) / parts;
						int first = s.Points.Count;
						s.Points.Add(new Point3F(xa, lo[0] + (hi[0] - lo[0]) * f0, 0.0));
						s.Points.Add(new Point3F(xb, lo[1] + (hi[1] - lo[1]) * f0, 0.0));
						s.Points.Add(new Point3F(xb, lo[1] + (hi[1] - lo[1]) * f1, 0.0));
						s.Points.Add(new Point3F(xa, lo[0] + (hi[0] - lo[0]) * f1, 0.0));
						faces.Add(new TriangleFace(first, first + 1, first + 2));
						faces.Add(new TriangleFace(first, first + 2, first + 3));
					}
				}
			}
			if (faces.Count == 0)
			{
				return null;
			}
			s.Faces = faces.ToArray();
			return s;
		}

		private static IEnumerable<Polyline> _Curves(Region r)
		{
			if (r.OuterCurve != null)
			{
				yield return r.OuterCurve;
			}
			foreach (Polyline hole in r.HoleCurves)
			{
				yield return hole;
			}
		}
	}
}
