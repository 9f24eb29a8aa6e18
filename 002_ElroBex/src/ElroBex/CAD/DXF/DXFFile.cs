using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ElroBex.Geom;

namespace ElroBex.CAD.DXF
{
	/// <summary>
	/// Reader of DXF drawings. ReadFile reads the groups of the file into records and turns the
	/// drawing entities into entities; AddToDocument puts them on layers named as in the file.
	/// </summary>
	public class DXFFile : CADFileIO
	{
		private class Block
		{
			public Point3F Base;
			public List<KeyValuePair<string, Entity>> Entities = new List<KeyValuePair<string, Entity>>();
		}

		private List<KeyValuePair<string, Entity>> _Entities = new List<KeyValuePair<string, Entity>>();
		private Dictionary<string, Block> _Blocks = new Dictionary<string, Block>(StringComparer.OrdinalIgnoreCase);
		private Dictionary<string, int> _Skipped = new Dictionary<string, int>();
		private bool _Added;

		public DXFFile()
		{
		}

		public DXFFile(string fullpath)
			: base(fullpath)
		{
		}

		public override string FileFilter
		{
			get { return "DXF File (*.dxf)|*.dxf"; }
		}

		/// <summary>
		/// Reads the file; a group code that is not a number or a value that does not fit its
		/// code throws a FormatException naming the line.
		/// </summary>
		public override bool ReadFile(string path)
		{
			FullPath = path;
			_Entities.Clear();
			_Blocks.Clear();
			_Skipped.Clear();
			_Added = false;
			List<DXFGroup> records = ReadRecords(ReadGroups(path));
			string section = null;
			Block block = null;
			for (int i = 0; i < records.Count; i++)
			{
				DXFGroup g = records[i];
				string name = g.Name;
				if (name == "SECTION")
				{
					section = (string)Find(g, 2, "");
					continue;
				}
				if (name == "ENDSEC")
				{
					section = null;
					continue;
				}
				if (section == "BLOCKS")
				{
					if (name == "BLOCK")
					{
						block = new Block();
						block.Base = GetPoint(g, 10);
						_Blocks[(string)Find(g, 2, "")] = block;
						continue;
					}
					if (name == "ENDBLK")
					{
						block = null;
						continue;
					}
				}
				if ((section == "ENTITIES" || (section == "BLOCKS" && block != null)) && g.IsDrawingEntity)
				{
					List<KeyValuePair<string, Entity>> target = block != null ? block.Entities : _Entities;
					if (name == "POLYLINE")
					{
						List<DXFGroup> vertices = new List<DXFGroup>();
						while (i + 1 < records.Count && records[i + 1].Name == "VERTEX")
						{
							vertices.Add(records[++i]);
						}
						if (i + 1 < records.Count && records[i + 1].Name == "SEQEND")
						{
							i++;
						}
						AddEntity(target, g, ReadPolyline(g, vertices));
					}
					else
					{
						AddEntity(target, g, ReadEntity(g));
					}
				}
			}
			foreach (KeyValuePair<string, int> kv in _Skipped)
			{
				ThisApplication.AddLogMessage("DXF: {0} {1} entities skipped", kv.Value, kv.Key);
			}
			return true;
		}

		/// <summary>
		/// Adds the entities read to doc, each on the layer its group 8 names (made when missing);
		/// the active layer stays the same. False when nothing was read or it was added already.
		/// </summary>
		public override bool AddToDocument(CADFile doc)
		{
			if (_Added || _Entities.Count == 0)
			{
				return false;
			}
			Layer active = doc.ActiveLayer;
			foreach (KeyValuePair<string, Entity> kv in _Entities)
			{
				if (!doc.HasLayer(kv.Key))
				{
					doc.CreateLayer(kv.Key);
				}
				doc.SetActiveLayer(kv.Key);
				doc.Add(kv.Value);
			}
			if (active != null)
			{
				doc.ActiveLayer = active;
			}
			_Added = true;
			return true;
		}

		#region Groups and records
		/// <summary>
		/// Group code lines and value lines in pairs; values of the coordinate and real codes are
		/// doubles, of the integer codes ints, the rest strings.
		/// </summary>
		private static List<DXFEnt> ReadGroups(string path)
		{
			List<DXFEnt> groups = new List<DXFEnt>();
			using (StreamReader reader = new StreamReader(path))
			{
				int line = 0;
				string codeText;
				while ((codeText = reader.ReadLine()) != null)
				{
					line++;
					if (codeText.Trim().Length == 0 && reader.Peek() < 0)
					{
						break;
					}
					int code;
					if (!int.TryParse(codeText.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
					{
						throw new FormatException(string.Format("DXF: invalid group code '{0}' at line {1}", codeText.Trim(), line));
					}
					string valueText = reader.ReadLine();
					line++;
					if (valueText == null)
					{
						throw new FormatException(string.Format("DXF: missing value of group code {0} at line {1}", code, line));
					}
					DXFEnt ent = NewGroup(code, valueText.Trim());
					ent.GroupCode = code;
					try
					{
						ent.Value = ParseValue(code, valueText.Trim());
					}
					catch (FormatException)
					{
						throw new FormatException(string.Format("DXF: invalid value '{0}' of group code {1} at line {2}", valueText.Trim(), code, line));
					}
					groups.Add(ent);
					if (code == 0 && (string)ent.Value == "EOF")
					{
						break;
					}
				}
			}
			return groups;
		}

		private static DXFEnt NewGroup(int code, string value)
		{
			if (code == 0)
			{
				switch (value)
				{
					case "SECTION":
					case "ENDSEC":
					case "BLOCK":
					case "ENDBLK":
					case "EOF":
						return new DXFGroup();
					case "CLASS":
						return new DXFClass();
					case "TABLE":
					case "ENDTAB":
					case "LAYER":
					case "LTYPE":
					case "STYLE":
					case "VIEW":
					case "UCS":
					case "VPORT":
					case "DIMSTYLE":
					case "APPID":
					case "BLOCK_RECORD":
						return new DXFIgnoreGroup();
					default:
						return new DXFDrawingEntity();
				}
			}
			if (code == 9)
			{
				return new DXFVariable();
			}
			return new DXFEnt();
		}

		private static object ParseValue(int code, string text)
		{
			if ((code >= 10 && code <= 59) || (code >= 110 && code <= 149) || (code >= 210 && code <= 239) || (code >= 1010 && code <= 1059))
			{
				return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
			}
			if ((code >= 60 && code <= 99) || (code >= 170 && code <= 179) || (code >= 270 && code <= 289) || (code >= 370 && code <= 389) || (code >= 400 && code <= 409) || (code >= 1060 && code <= 1071))
			{
				return int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
			}
			return text;
		}

		/// <summary>
		/// Every group code 0 and 9 starts a record that takes the groups up to its end group.
		/// Entities inside the DXFIgnoreGroup records (tables) are kept but not used.
		/// </summary>
		private static List<DXFGroup> ReadRecords(List<DXFEnt> groups)
		{
			List<DXFGroup> records = new List<DXFGroup>();
			DXFGroup current = null;
			foreach (DXFEnt e in groups)
			{
				if (current != null && current.IsEndGroup(e))
				{
					current = null;
				}
				if (current == null)
				{
					current = e as DXFGroup;
					if (current != null)
					{
						if (!current.Ignore)
						{
							records.Add(current);
						}
						continue;
					}
					// Stray groups between records (none in a well-formed file) are dropped.
					continue;
				}
				current.Groups.Add(e);
			}
			return records;
		}

		private static object Find(DXFGroup g, int code, object def)
		{
			foreach (DXFEnt e in g.Groups)
			{
				if (e.GroupCode == code)
				{
					return e.Value;
				}
			}
			return def;
		}

		private static double GetDouble(DXFGroup g, int code, double def)
		{
			return Convert.ToDouble(Find(g, code, def), CultureInfo.InvariantCulture);
		}

		private static int GetInt(DXFGroup g, int code, int def)
		{
			return Convert.ToInt32(Find(g, code, def), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The point of the codes xcode, xcode+10, xcode+20.
		/// </summary>
		private static Point3F GetPoint(DXFGroup g, int xcode)
		{
			return new Point3F(GetDouble(g, xcode, 0.0), GetDouble(g, xcode + 10, 0.0), GetDouble(g, xcode + 20, 0.0));
		}

		/// <summary>
		/// All points of the codes xcode, xcode+10, xcode+20 in file order.
		/// </summary>
		private static List<Point3F> GetPoints(DXFGroup g, int xcode)
		{
			List<Point3F> points = new List<Point3F>();
			foreach (DXFEnt e in g.Groups)
			{
				if (e.GroupCode == xcode)
				{
					points.Add(new Point3F((double)e.Value, 0.0, 0.0));
				}
				else if (points.Count > 0 && e.GroupCode == xcode + 10)
				{
					Point3F p = points[points.Count - 1];
					points[points.Count - 1] = new Point3F(p.X, (double)e.Value, p.Z);
				}
				else if (points.Count > 0 && e.GroupCode == xcode + 20)
				{
					Point3F p = points[points.Count - 1];
					points[points.Count - 1] = new Point3F(p.X, p.Y, (double)e.Value);
				}
			}
			return points;
		}

		private static double[] GetDoubles(DXFGroup g, int code)
		{
			List<double> values = new List<double>();
			foreach (DXFEnt e in g.Groups)
			{
				if (e.GroupCode == code)
				{
					values.Add((double)e.Value);
				}
			}
			return values.ToArray();
		}
		#endregion

		#region Entities
		/// <summary>
		/// True for an entity drawn in the plane seen from below (extrusion direction 0,0,-1),
		/// whose own x and z axes are the drawing's -x and -z.
		/// </summary>
		private static bool Mirrored(DXFGroup g)
		{
			return GetDouble(g, 230, 1.0) < 0.0;
		}

		private static Point3F FromOCS(DXFGroup g, Point3F p)
		{
			return Mirrored(g) ? new Point3F(-p.X, p.Y, -p.Z) : p;
		}

		private void AddEntity(List<KeyValuePair<string, Entity>> target, DXFGroup g, Entity e)
		{
			if (e != null)
			{
				target.Add(new KeyValuePair<string, Entity>((string)Find(g, 8, "0"), e));
			}
		}

		private void Skip(string name)
		{
			int n;
			_Skipped.TryGetValue(name, out n);
			_Skipped[name] = n + 1;
		}

		private Entity ReadEntity(DXFGroup g)
		{
			switch (g.Name)
			{
				case "LINE":
					return new Line(GetPoint(g, 10), GetPoint(g, 11));
				case "CIRCLE":
					return new Circle(FromOCS(g, GetPoint(g, 10)), GetDouble(g, 40, 0.0));
				case "ARC":
				{
					Arc a = new Arc();
					a.Point = FromOCS(g, GetPoint(g, 10));
					a.Radius = GetDouble(g, 40, 0.0);
					double start = GetDouble(g, 50, 0.0);
					double end = GetDouble(g, 51, 0.0);
					if (Mirrored(g))
					{
						// Seen from below the arc runs the other way: angle t is 180 - t.
						double t = start;
						start = 180.0 - end;
						end = 180.0 - t;
					}
					double sweep = end - start;
					while (sweep <= 0.0)
					{
						sweep += 360.0;
					}
					a.Start = start;
					a.Sweep = sweep;
					return a;
				}
				case "LWPOLYLINE":
				{
					Polyline p = new Polyline();
					double z = (Mirrored(g) ? -1.0 : 1.0) * GetDouble(g, 38, 0.0);
					foreach (DXFEnt e in g.Groups)
					{
						if (e.GroupCode == 10)
						{
							p.Add(new Point3F((Mirrored(g) ? -1.0 : 1.0) * (double)e.Value, 0.0, z), 0.0);
						}
						else if (p.Points.Count > 0)
						{
							PolylineItem last = p.Points[p.Points.Count - 1];
							if (e.GroupCode == 20)
							{
								last.Point = new Point3F(last.Point.X, (double)e.Value, z);
							}
							else if (e.GroupCode == 42)
							{
								last.Bulge = (Mirrored(g) ? -1.0 : 1.0) * (double)e.Value;
							}
						}
					}
					p.Closed = (GetInt(g, 70, 0) & 1) != 0;
					return p;
				}
				case "SPLINE":
				{
					Spline s = new Spline();
					s.Degree = GetInt(g, 71, 3);
					s.Closed = (GetInt(g, 70, 0) & 1) != 0;
					s.Knots = GetDoubles(g, 40);
					s.Weights = GetDoubles(g, 41);
					s.ControlPoints = GetPoints(g, 10);
					if (s.ControlPoints.Count == 0)
					{
						// A spline given only by fit points keeps them as its control points.
						s.ControlPoints = GetPoints(g, 11);
					}
					return s;
				}
				case "TEXT":
				case "MTEXT":
				{
					MText t = new MText();
					t.Position = GetPoint(g, 10);
					t.Height = GetDouble(g, 40, 1.0);
					string text = "";
					foreach (DXFEnt e in g.Groups)
					{
						if (e.GroupCode == 3)
						{
							text += (string)e.Value;
						}
					}
					text += (string)Find(g, 1, "");
					if (g.Name == "MTEXT")
					{
						text = text.Replace("\\P", "\r\n");
					}
					t.Text = text;
					double angle = GetDouble(g, 50, 0.0);
					if (angle != 0.0)
					{
						Matrix4x4F m = new Matrix4x4F();
						m.Translate(-t.Position.X, -t.Position.Y, -t.Position.Z);
						m.RotZ(angle * Math.PI / 180.0);
						m.Translate(t.Position.X, t.Position.Y, t.Position.Z);
						t.Transform = m;
					}
					return t;
				}
				case "POINT":
				{
					PointList pl = new PointList();
					pl.Points.Add(GetPoint(g, 10));
					return pl;
				}
				case "INSERT":
					InsertBlock(g);
					return null;
				case "SEQEND":
				case "ATTRIB":
					// The attributes of an INSERT and their end.
					return null;
				default:
					Skip(g.Name);
					return null;
			}
		}

		/// <summary>
		/// POLYLINE with its VERTEX records: a 3D polyline (flag 8) takes each vertex's z, a 2D
		/// one its elevation; polygon meshes and polyface meshes (flags 16, 64) are skipped.
		/// </summary>
		private Entity ReadPolyline(DXFGroup g, List<DXFGroup> vertices)
		{
			int flags = GetInt(g, 70, 0);
			if ((flags & (16 | 64)) != 0)
			{
				Skip(g.Name);
				return null;
			}
			Polyline p = new Polyline();
			foreach (DXFGroup v in vertices)
			{
				Point3F pt = GetPoint(v, 10);
				if ((flags & 8) == 0)
				{
					// A 2D polyline lies at the elevation its own point gives.
					pt = FromOCS(g, new Point3F(pt.X, pt.Y, GetDouble(g, 30, 0.0)));
				}
				p.Add(pt, (Mirrored(g) ? -1.0 : 1.0) * GetDouble(v, 42, 0.0));
			}
			p.Closed = (flags & 1) != 0;
			return p;
		}

		/// <summary>
		/// The entities of the named block, scaled (41, 42, 43), turned (50, degrees) about its
		/// base point and moved to the insertion point, on the layer of the INSERT where the
		/// block's entity is on layer 0.
		/// </summary>
		private void InsertBlock(DXFGroup g)
		{
			Block block;
			string name = (string)Find(g, 2, "");
			if (!_Blocks.TryGetValue(name, out block))
			{
				Skip("INSERT");
				return;
			}
			string layer = (string)Find(g, 8, "0");
			Point3F at = GetPoint(g, 10);
			Matrix4x4F m = new Matrix4x4F();
			m.Translate(-block.Base.X, -block.Base.Y, -block.Base.Z);
			m.Scale(GetDouble(g, 41, 1.0), GetDouble(g, 42, 1.0), GetDouble(g, 43, 1.0));
			m.RotZ(GetDouble(g, 50, 0.0) * Math.PI / 180.0);
			m.Translate(at.X, at.Y, at.Z);
			foreach (KeyValuePair<string, Entity> kv in block.Entities)
			{
				Entity e = kv.Value.Clone();
				if (!e.ApplyTransformation(m))
				{
					e.Transform = e.Transform * m;
				}
				_Entities.Add(new KeyValuePair<string, Entity>(kv.Key == "0" ? layer : kv.Key, e));
			}
		}
		#endregion
	}
}
