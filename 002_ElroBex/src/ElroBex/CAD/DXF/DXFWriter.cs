using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ElroBex.Geom;

namespace ElroBex.CAD.DXF
{
	/// <summary>
	/// Writer of DXF drawings: a header with the version, then the entities, each on the layer
	/// that holds it ("0" when it has none). Lines, arcs, circles, polylines (POLYLINE/VERTEX with
	/// bulges), points, texts, splines (SPLINE from R13 on, a polyline before) and surfaces
	/// (3DFACE) are written; other entities are left out.
	/// </summary>
	public class DXFWriter
	{
		private ACADVersion _Version = ACADVersion.R12;
		private TextWriter _Out;

		public DXFWriter()
		{
		}

		public ACADVersion Version
		{
			get { return _Version; }
			set { _Version = value; }
		}

		/// <summary>
		/// Writes the entities, with their Transform applied, to path; false when an entity
		/// could not be written (the file then holds the rest).
		/// </summary>
		public bool WriteFile(string path, IEnumerable<Entity> entities)
		{
			bool all = true;
			using (StreamWriter writer = new StreamWriter(path))
			{
				_Out = writer;
				Group(0, "SECTION");
				Group(2, "HEADER");
				Group(9, "$ACADVER");
				Group(1, "AC" + ((int)_Version).ToString(CultureInfo.InvariantCulture));
				Group(0, "ENDSEC");
				Group(0, "SECTION");
				Group(2, "ENTITIES");
				foreach (Entity src in entities)
				{
					Entity e = src.Clone();
					if (!e.Transform.IsIdentity() && e.ApplyTransformation())
					{
						e.Transform = Matrix4x4F.Identity;
					}
					Layer layer = src.Parent as Layer;
					if (!WriteEntity(e, layer != null ? layer.Name : "0"))
					{
						all = false;
					}
				}
				Group(0, "ENDSEC");
				Group(0, "EOF");
				_Out = null;
			}
			return all;
		}

		private bool WriteEntity(Entity e, string layer)
		{
			if (e is Line)
			{
				Line l = (Line)e;
				for (int i = 0; i + 1 < l.Points.Count; i++)
				{
					Start("LINE", layer, "AcDbLine");
					Point(10, l.Points[i]);
					Point(11, l.Points[i + 1]);
				}
				return true;
			}
			if (e is Arc)
			{
				Arc a = (Arc)e;
				Start("ARC", layer, "AcDbCircle");
				Point(10, a.Point);
				Group(40, a.Radius);
				Subclass("AcDbArc");
				// DXF arcs run counter-clockwise from 50 to 51.
				double start = a.Sweep < 0.0 ? a.Start + a.Sweep : a.Start;
				Group(50, start);
				Group(51, start + Math.Abs(a.Sweep));
				return true;
			}
			if (e is Circle)
			{
				Circle c = (Circle)e;
				Start("CIRCLE", layer, "AcDbCircle");
				Point(10, c.Point);
				Group(40, c.Radius);
				return true;
			}
			if (e is Polyline)
			{
				WritePolyline((Polyline)e, layer);
				return true;
			}
			if (e is PointList)
			{
				foreach (Point3F p in ((PointList)e).Points)
				{
					Start("POINT", layer, "AcDbPoint");
					Point(10, p);
				}
				return true;
			}
			if (e is MText)
			{
				MText t = (MText)e;
				Start("TEXT", layer, "AcDbText");
				Point(10, t.Position);
				Group(40, t.Height);
				Group(1, t.Text.Replace("\r\n", " ").Replace("\n", " "));
				Subclass("AcDbText");
				return true;
			}
			if (e is Spline)
			{
				Spline s = (Spline)e;
				if (_Version < ACADVersion.R13)
				{
					WritePolyline(s.ToPolyline(ElroBexConfig.Defaults.GeneralTolerance), layer);
					return true;
				}
				Start("SPLINE", layer, "AcDbSpline");
				Group(70, (s.Closed ? 1 : 0) | (s.Weights.Length > 0 ? 4 : 0) | 8);
				Group(71, s.Degree);
				Group(72, s.Knots.Length);
				Group(73, s.ControlPoints.Count);
				Group(74, 0);
				foreach (double k in s.Knots)
				{
					Group(40, k);
				}
				foreach (double w in s.Weights)
				{
					Group(41, w);
				}
				foreach (Point3F p in s.ControlPoints)
				{
					Point(10, p);
				}
				return true;
			}
			if (e is Surface)
			{
				Surface sf = (Surface)e;
				foreach (TriangleFace f in sf.Faces)
				{
					Start("3DFACE", layer, "AcDbFace");
					Point(10, sf.Points[f.A]);
					Point(11, sf.Points[f.B]);
					Point(12, sf.Points[f.C]);
					Point(13, sf.Points[f.C]);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// A flat polyline is a 2D POLYLINE at its elevation, with bulges; one whose vertices
		/// differ in z is a 3D POLYLINE (flag 8, vertex flag 32), which holds no arcs, so its arcs
		/// are first replaced by lines.
		/// </summary>
		private void WritePolyline(Polyline p, string layer)
		{
			double z = p.Points.Count > 0 ? p.Points[0].Point.Z : 0.0;
			bool flat = true;
			bool arcs = false;
			foreach (PolylineItem item in p.Points)
			{
				flat &= item.Point.Z == z;
				arcs |= item.Bulge != 0.0;
			}
			if (!flat && arcs)
			{
				p = p.RemoveArcs(ElroBexConfig.Defaults.GeneralTolerance);
			}
			Start("POLYLINE", layer, flat ? "AcDb2dPolyline" : "AcDb3dPolyline");
			Group(66, 1);
			Point(10, new Point3F(0.0, 0.0, flat ? z : 0.0));
			Group(70, (p.Closed ? 1 : 0) | (flat ? 0 : 8));
			foreach (PolylineItem item in p.Points)
			{
				Start("VERTEX", layer, "AcDbVertex");
				Subclass(flat ? "AcDb2dVertex" : "AcDb3dPolylineVertex");
				Point(10, item.Point);
				if (flat && item.Bulge != 0.0)
				{
					Group(42, item.Bulge);
				}
				if (!flat)
				{
					Group(70, 32);
				}
			}
			Start("SEQEND", layer, null);
		}

		/// <summary>
		/// The start of an entity; from R13 on with the subclass markers the format asks for.
		/// </summary>
		private void Start(string name, string layer, string subclass)
		{
			Group(0, name);
			Subclass("AcDbEntity");
			Group(8, layer);
			if (subclass != null)
			{
				Subclass(subclass);
			}
		}

		private void Subclass(string name)
		{
			if (_Version >= ACADVersion.R13)
			{
				Group(100, name);
			}
		}

		private void Point(int code, Point3F p)
		{
			Group(code, p.X);
			Group(code + 10, p.Y);
			Group(code + 20, p.Z);
		}

		private void Group(int code, string value)
		{
			_Out.WriteLine(code.ToString(CultureInfo.InvariantCulture).PadLeft(3));
			_Out.WriteLine(value);
		}

		private void Group(int code, int value)
		{
			Group(code, value.ToString(CultureInfo.InvariantCulture));
		}

		private void Group(int code, double value)
		{
			Group(code, value.ToString("R", CultureInfo.InvariantCulture));
		}
	}
}
