using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.Util;

namespace ElroBex.CAM
{
	/// <summary>
	/// Writes the G-code of one operation (or of several, in order) to OutFile through a post
	/// processor, the default one unless another is given, first rebuilding the toolpaths when
	/// asked. An operation without toolpaths has them built whatever was asked.
	/// Coordinates are measured from the drawing's machining origin plus the operation's
	/// GCodeOriginOffSet; a copy of a nested part is moved by its nest point. Points of a
	/// toolpath with Z = NaN (skip tabs) are passed over at the clearance plane.
	/// </summary>
	public class MachineOpToGCode
	{
		private CADFile _CADFile;

		private MachineOp _MachineOp;

		private List<MachineOp> _MachineOps;

		private bool _RebuildToolpath;

		private string _OutFile;

		private PostProcessor _Post;

		#region Output state
		private StringBuilder _Out;
		private Dictionary<char, string> _Modal;
		private double _X, _Y, _Z;
		private int _Tool;
		private int _LineNumber;
		private bool _Lifted;
		private MachineOp _Mop;
		private Point3F _Origin;
		private Dictionary<char, double> _Registers;
		#endregion

		public MachineOpToGCode(CADFile cadfile, MachineOp mop, bool rebuildToolpath)
		{
			this._CADFile = cadfile;
			this._MachineOp = mop;
			this._RebuildToolpath = rebuildToolpath;
		}

		public MachineOpToGCode(CADFile cadfile, List<MachineOp> mops, bool rebuildToolpath)
		{
			this._CADFile = cadfile;
			this._MachineOps = mops;
			this._RebuildToolpath = rebuildToolpath;
		}

		public string OutFile
		{
			get
			{
				return this._OutFile;
			}
			set
			{
				this._OutFile = value;
			}
		}

		/// <summary>
		/// The post processor to write with; the default one of the settings unless set.
		/// </summary>
		public PostProcessor PostProcessor
		{
			get
			{
				if (this._Post == null && ElroBexConfig.Defaults.PostProcessors != null)
					return ElroBexConfig.Defaults.PostProcessors.DefaultPost;
				return this._Post;
			}
			set
			{
				this._Post = value;
			}
		}

		public void GenerateGCodeFile()
		{
			List<MachineOp> mops = this._MachineOps ?? new List<MachineOp> { this._MachineOp };
			foreach (MachineOp mop in mops)
			{
				if (this._RebuildToolpath || !_HasToolpaths(mop))
					mop.GenerateToolpaths(this._CADFile);
			}
			PostProcessor post = this.PostProcessor ?? new PostProcessor("Default");
			string text = _Write(post, mops);
			string folder = Path.GetDirectoryName(Path.GetFullPath(this._OutFile));
			Directory.CreateDirectory(folder);
			File.WriteAllText(this._OutFile, text);
			ThisApplication.AddLogMessage(LogLevel.Info, string.Format("G-code written to {0}", this._OutFile));
		}

		private static bool _HasToolpaths(MachineOp mop)
		{
			if (mop is MOPNCFile)
				return true;
			if (mop.ToolPaths.Length > 0)
				return true;
			return mop.Toolpaths2 != null && mop.Toolpaths2.Toolpaths.Count > 0;
		}

		#region Writing
		private string _Write(PostProcessor post, List<MachineOp> mops)
		{
			this._Post = post;
			this._Out = new StringBuilder();
			this._Modal = new Dictionary<char, string>();
			this._X = this._Y = this._Z = double.NaN;
			this._Tool = int.MinValue;
			this._LineNumber = 0;
			this._Mop = null;
			this._Registers = new Dictionary<char, double>();
			Point3F origin = Point3F.Parse(this._CADFile != null ? this._CADFile.MachiningOptions.Origin : "0,0,0");

			_Section(post.Header);
			foreach (KeyValuePair<MachineOp, Point3F> copy in _Copies(mops))
			{
				MachineOp mop = copy.Key;
				this._Mop = mop;
				Point3F offset = Point3F.Parse(mop.GCodeOriginOffSet);
				this._Origin = new Point3F(origin.X + offset.X - copy.Value.X, origin.Y + offset.Y - copy.Value.Y, origin.Z + offset.Z - copy.Value.Z);
				_Section(post.MOPHeader);
				_Section(mop.CustomMOPHeader);
				if (mop.ToolNumber != this._Tool)
				{
					this._Tool = mop.ToolNumber;
					_Registers.Clear();
					_Registers['T'] = mop.ToolNumber;
					if (mop is MOPFromGeometry)
						_Registers['S'] = ((MOPFromGeometry)mop).SpindleSpeed;
					_Section(post.ToolChange);
					// where the tool change leaves the tool is not known
					this._X = this._Y = this._Z = double.NaN;
					this._Modal.Remove('X');
					this._Modal.Remove('Y');
					this._Modal.Remove('Z');
				}
				if (mop is MOPNCFile)
					_WriteNCFile((MOPNCFile)mop);
				else if (mop is MOPDrill && _WriteDrill((MOPDrill)mop))
				{
				}
				else
				{
					foreach (Polyline tp in _Toolpaths(mop))
						_WriteToolpath(tp);
				}
				if (!double.IsNaN(this._Z) || this._Lifted)
					_Retract();
				this._Lifted = false;
				_Section(mop.CustomMOPFooter);
				_Section(post.MOPFooter);
			}
			this._Mop = null;
			_Section(post.Footer);
			return this._Out.ToString();
		}

		/// <summary>
		/// Each operation with the point its copy is moved by: the operations of a part nested to
		/// a point list once per nest point, one copy after another with all of them in each
		/// (NestingGCodeOrder.AllMOPsPerCopy); the others once, where they are.
		/// </summary>
		private List<KeyValuePair<MachineOp, Point3F>> _Copies(List<MachineOp> mops)
		{
			List<KeyValuePair<MachineOp, Point3F>> copies = new List<KeyValuePair<MachineOp, Point3F>>();
			int i = 0;
			while (i < mops.Count)
			{
				CAMPart part = this._CADFile != null ? CAMUtils.NestedPart(this._CADFile, mops[i]) : null;
				int end = i + 1;
				while (part != null && end < mops.Count && part.MachineOps.Contains(mops[end]))
					end++;
				foreach (Point3F p in part != null ? part.NestPoints : new Point3F[] { new Point3F(0, 0, 0) })
				{
					for (int j = i; j < end; j++)
						copies.Add(new KeyValuePair<MachineOp, Point3F>(mops[j], p));
				}
				i = end;
			}
			return copies;
		}

		/// <summary>
		/// The toolpaths in cutting order, each at its ZOffset.
		/// </summary>
		private static List<Polyline> _Toolpaths(MachineOp mop)
		{
			List<Polyline> paths = new List<Polyline>();
			ToolpathSequence seq = mop.Toolpaths2;
			if (seq != null && seq.Toolpaths.Count > 0)
			{
				IEnumerable<int> order = seq.CutOrder.Count > 0 ? seq.CutOrder : _Range(seq.Toolpaths.Count);
				foreach (int i in order)
				{
					ToolpathSequenceItem item = seq.Toolpaths[i];
					if (item.Toolpath == null)
						continue;
					Polyline p = new Polyline(item.Toolpath);
					if (item.ZOffset != 0.0)
					{
						foreach (PolylineItem pi in p.Points)
							pi.Point = new Point3F(pi.Point.X, pi.Point.Y, pi.Point.Z + item.ZOffset);
					}
					paths.Add(p);
				}
				return paths;
			}
			paths.AddRange(mop.ToolPaths);
			return paths;
		}

		private static IEnumerable<int> _Range(int n)
		{
			for (int i = 0; i < n; i++)
				yield return i;
		}

		private double _Clearance
		{
			get
			{
				MOPFromGeometry g = this._Mop as MOPFromGeometry;
				return (g != null ? g.ClearancePlane : 0.0) - this._Origin.Z;
			}
		}

		private double _StepoverFeed
		{
			get
			{
				CBValue_StepoverFeedrate f = null;
				if (this._Mop is MOPProfile)
					f = ((MOPProfile)this._Mop).StepoverFeedrate;
				else if (this._Mop is MOPPocket)
					f = ((MOPPocket)this._Mop).StepoverFeedrate;
				else if (this._Mop is MOP3DSurface)
					f = ((MOP3DSurface)this._Mop).StepoverFeedrate;
				if (f == null || f.Option == StepoverFeedrateOptions.CutFeedrate)
					return this._Mop.CutFeedrate;
				if (f.Option == StepoverFeedrateOptions.PlungeFeedrate)
					return this._Mop.PlungeFeedrate;
				return f.Feedrate;
			}
		}

		private void _WriteToolpath(Polyline tp)
		{
			PolylineItemList pts = tp.Points;
			if (pts.Count == 0)
				return;
			Point3F start = _Out3(pts[0].Point);
			_MoveToStart(start);
			int n = pts.Count;
			int last = tp.Closed ? n : n - 1;
			for (int i = 0; i < last; i++)
			{
				Point3F p1 = _Out3(pts[i].Point);
				Point3F p2 = _Out3(pts[(i + 1) % n].Point);
				_Cut(p1, p2, pts[i].Bulge);
			}
		}

		private Point3F _Out3(Point3F p)
		{
			return new Point3F(p.X - this._Origin.X, p.Y - this._Origin.Y, p.Z - this._Origin.Z);
		}

		/// <summary>
		/// Goes to the start of a toolpath: across at the cutting depth when it is near (at most
		/// MaxCrossoverDistance tool diameters), else up to the clearance plane, over, and down.
		/// </summary>
		private void _MoveToStart(Point3F p)
		{
			double limit = this._Mop.MaxCrossoverDistance * this._Mop.ToolDiameter + 1e-9;
			bool near = !double.IsNaN(this._Z) && !this._Lifted && !double.IsNaN(p.Z)
				&& Math.Sqrt((p.X - this._X) * (p.X - this._X) + (p.Y - this._Y) * (p.Y - this._Y)) <= limit;
			if (near)
			{
				if (p.Z > this._Z)
					_Feed(double.NaN, double.NaN, p.Z, this._Mop.PlungeFeedrate);
				_Feed(p.X, p.Y, double.NaN, _StepoverFeed);
				if (p.Z < this._Z)
					_Feed(double.NaN, double.NaN, p.Z, this._Mop.PlungeFeedrate);
				return;
			}
			_Retract();
			_Rapid(p.X, p.Y, double.NaN);
			if (double.IsNaN(p.Z))
			{
				this._Lifted = true;
				return;
			}
			this._Lifted = false;
			_Feed(double.NaN, double.NaN, p.Z, this._Mop.PlungeFeedrate);
		}

		private void _Retract()
		{
			double c = _Clearance;
			if (double.IsNaN(this._Z) || this._Z < c || this._Lifted)
				_Rapid(double.NaN, double.NaN, c);
		}

		private void _Cut(Point3F p1, Point3F p2, double bulge)
		{
			if (double.IsNaN(p2.Z))
			{
				// over a skipped stretch at the clearance plane
				if (!this._Lifted)
				{
					_Retract();
					this._Lifted = true;
				}
				_Rapid(p2.X, p2.Y, double.NaN);
				return;
			}
			if (this._Lifted || double.IsNaN(p1.Z))
			{
				_Rapid(p2.X, p2.Y, double.NaN);
				this._Lifted = false;
				_Feed(double.NaN, double.NaN, p2.Z, this._Mop.PlungeFeedrate);
				return;
			}
			if (Math.Abs(bulge) < 1e-12)
			{
				_Feed(p2.X, p2.Y, p2.Z, this._Mop.CutFeedrate);
				return;
			}
			// the arc's centre from the bulge (tan of a quarter of the sweep, negative clockwise)
			double dx = p2.X - p1.X, dy = p2.Y - p1.Y;
			double k = (1.0 - bulge * bulge) / (4.0 * bulge);
			double cx = (p1.X + p2.X) / 2.0 - dy * k;
			double cy = (p1.Y + p2.Y) / 2.0 + dx * k;
			ArcOutputOptions mode = this._Post.ArcOutput;
			if (mode == ArcOutputOptions.ConvertToLines || (mode == ArcOutputOptions.HelixConvertToLines && Math.Abs(p2.Z - p1.Z) > 1e-9))
			{
				double r = Math.Sqrt((p1.X - cx) * (p1.X - cx) + (p1.Y - cy) * (p1.Y - cy));
				double sweep = 4.0 * Math.Atan(bulge);
				double tol = Math.Min(Math.Max(this._Post.ArcToLinesTolerance, 1e-6), r);
				double step = 2.0 * Math.Acos(1.0 - tol / r);
				int n = Math.Max(1, (int)Math.Ceiling(Math.Abs(sweep) / step));
				double a0 = Math.Atan2(p1.Y - cy, p1.X - cx);
				for (int i = 1; i <= n; i++)
				{
					if (i == n)
					{
						_Feed(p2.X, p2.Y, p2.Z, this._Mop.CutFeedrate);
						break;
					}
					double a = a0 + sweep * i / n;
					_Feed(cx + r * Math.Cos(a), cy + r * Math.Sin(a), p1.Z + (p2.Z - p1.Z) * i / n, this._Mop.CutFeedrate);
				}
				return;
			}
			double i0, j0;
			switch (this._Post.ArcCenterMode)
			{
				case ArcCenterModes.Absolute:
					i0 = cx; j0 = cy;
					break;
				case ArcCenterModes.IncrementalToP1:
					i0 = p1.X - cx; j0 = p1.Y - cy;
					break;
				case ArcCenterModes.IncrementalFromP2:
					i0 = cx - p2.X; j0 = cy - p2.Y;
					break;
				case ArcCenterModes.IncrementalToP2:
					i0 = p2.X - cx; j0 = p2.Y - cy;
					break;
				default:
					i0 = cx - p1.X; j0 = cy - p1.Y;
					break;
			}
			_Registers.Clear();
			_Registers['X'] = p2.X;
			_Registers['Y'] = p2.Y;
			_Registers['Z'] = p2.Z;
			_Registers['I'] = i0;
			_Registers['J'] = j0;
			_Registers['F'] = this._Mop.CutFeedrate;
			_Section(bulge < 0 ? this._Post.ArcCW : this._Post.ArcCCW);
			_SetPosition(p2.X, p2.Y, p2.Z);
		}

		private void _Rapid(double x, double y, double z)
		{
			if (_SamePosition(x, y, z))
				return;
			_Registers.Clear();
			_AddXYZ(x, y, z);
			_Section(this._Post.Rapid);
			_SetPosition(x, y, z);
		}

		private void _Feed(double x, double y, double z, double feed)
		{
			if (_SamePosition(x, y, z))
				return;
			_Registers.Clear();
			_AddXYZ(x, y, z);
			_Registers['F'] = feed;
			_Section(this._Post.Move);
			_SetPosition(x, y, z);
		}

		private void _AddXYZ(double x, double y, double z)
		{
			if (!double.IsNaN(x))
				_Registers['X'] = x;
			if (!double.IsNaN(y))
				_Registers['Y'] = y;
			if (!double.IsNaN(z))
				_Registers['Z'] = z;
		}

		private bool _SamePosition(double x, double y, double z)
		{
			return (double.IsNaN(x) || _Number('X', x) == _Number('X', this._X))
				&& (double.IsNaN(y) || _Number('Y', y) == _Number('Y', this._Y))
				&& (double.IsNaN(z) || _Number('Z', z) == _Number('Z', this._Z));
		}

		private void _SetPosition(double x, double y, double z)
		{
			if (!double.IsNaN(x))
				this._X = x;
			if (!double.IsNaN(y))
				this._Y = y;
			if (!double.IsNaN(z))
				this._Z = z;
		}

		/// <summary>
		/// Drills each hole with the canned cycle (peck or dwell when set) or the custom script;
		/// false for the spiral-milled holes, which are written as toolpaths.
		/// </summary>
		private bool _WriteDrill(MOPDrill drill)
		{
			string section;
			if (drill.DrillingMethod == DrillingMethods.CustomScript)
				section = drill.CustomScript;
			else if (drill.DrillingMethod != DrillingMethods.CannedCycle)
				return false;
			else if (drill.PeckDistance > 0.0)
				section = this._Post.PeckDrill;
			else if (drill.Dwell > 0.0)
				section = this._Post.DrillDwell;
			else
				section = this._Post.Drill;
			Point3FArray holes = new Point3FArray();
			foreach (Polyline tp in _Toolpaths(drill))
			{
				if (tp.Points.Count > 0)
					holes.Add(tp.Points[0].Point);
			}
			if (holes.Count == 0)
				holes = drill.GetPointList();
			if (holes == null || holes.Count == 0)
				return true;
			_Retract();
			foreach (Point3F hole in holes)
			{
				Point3F p = _Out3(new Point3F(hole.X, hole.Y, drill.TargetDepth));
				_Registers.Clear();
				_Registers['X'] = p.X;
				_Registers['Y'] = p.Y;
				_Registers['Z'] = p.Z;
				_Registers['R'] = _Clearance;
				_Registers['Q'] = drill.PeckDistance;
				_Registers['P'] = drill.Dwell;
				_Registers['F'] = drill.PlungeFeedrate;
				_Section(section);
				_SetPosition(p.X, p.Y, double.NaN);
			}
			if (drill.DrillingMethod == DrillingMethods.CannedCycle)
				_Section(this._Post.DrillEnd);
			// the cycle leaves the tool at the retract plane; Z is written again next time
			this._Z = _Clearance;
			this._Modal.Remove('Z');
			return true;
		}

		/// <summary>
		/// The lines of the NC file as they stand.
		/// </summary>
		private void _WriteNCFile(MOPNCFile mop)
		{
			if (mop.gcode == null || string.IsNullOrEmpty(mop.gcode.FileName))
				return;
			string file = this._CADFile != null ? FileUtils.GetFullPath(this._CADFile, mop.gcode.FileName) : mop.gcode.FileName;
			foreach (string line in File.ReadAllLines(file))
			{
				if (line.Trim() == "%")
					continue;
				this._Out.Append(line).Append("\r\n");
			}
			this._X = this._Y = this._Z = double.NaN;
			this._Modal.Clear();
		}
		#endregion

		#region Templates
		private static bool _IsModal(char r)
		{
			return r == 'X' || r == 'Y' || r == 'Z' || r == 'F' || r == 'S';
		}

		private string _Number(char r, double v)
		{
			if (double.IsNaN(v))
				return null;
			if (r == 'T' || r == 'S')
				return Math.Round(v).ToString("0", CultureInfo.InvariantCulture);
			string s = v.ToString("F" + Math.Max(0, this._Post.Decimals), CultureInfo.InvariantCulture);
			if (s.StartsWith("-") && s.Trim('-', '0', '.').Length == 0)
				s = s.Substring(1);
			return s;
		}

		/// <summary>
		/// The register word, or null when a modal register keeps its value.
		/// </summary>
		private string _Register(char r)
		{
			double v;
			if (!this._Registers.TryGetValue(r, out v))
				return null;
			bool incremental = this._Post.DistanceMode == DistanceModes.Incremental && (r == 'X' || r == 'Y' || r == 'Z');
			if (incremental)
			{
				double from = r == 'X' ? this._X : (r == 'Y' ? this._Y : this._Z);
				v -= double.IsNaN(from) ? 0.0 : from;
			}
			string text = _Number(r, v);
			if (_IsModal(r))
			{
				string last;
				if (incremental)
				{
					if (text == _Number(r, 0.0))
						return null;
				}
				else if (this._Modal.TryGetValue(r, out last) && last == text)
					return null;
				this._Modal[r] = text;
			}
			return r + text;
		}

		private string _Macro(string name)
		{
			MachineOp mop = this._Mop;
			switch (name)
			{
				case "FILENAME":
					return this._CADFile != null && this._CADFile.ShortFilename != null ? this._CADFile.ShortFilename : string.Empty;
				case "OUTFILE":
					return this._OutFile != null ? Path.GetFileName(this._OutFile) : string.Empty;
				case "DATE":
					return DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
				case "TIME":
					return DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
				case "POSTNAME":
					return this._Post.Name ?? string.Empty;
				case "MOPNAME":
					return mop != null ? (mop.Name ?? mop.GetType().Name) : string.Empty;
				case "TOOLNUMBER":
					return mop != null ? mop.ToolNumber.ToString(CultureInfo.InvariantCulture) : string.Empty;
				case "TOOLDIAMETER":
					return mop != null ? _Number('D', mop.ToolDiameter) : string.Empty;
				case "SPINDLESPEED":
					return mop is MOPFromGeometry ? ((MOPFromGeometry)mop).SpindleSpeed.ToString(CultureInfo.InvariantCulture) : string.Empty;
				case "CLEARANCE":
					return mop != null ? _Number('Z', _Clearance) : string.Empty;
				case "DISTANCEMODE":
					return this._Post.DistanceMode == DistanceModes.Incremental ? "G91" : "G90";
				case "VELOCITYMODE":
					if (this._Post.VelocityMode == VelocityModes.ExactStop)
						return "G61";
					return this._Post.VelocityMode == VelocityModes.ConstantVelocity ? "G64" : string.Empty;
				case "SPINDLE":
					MOPFromGeometry g = mop as MOPFromGeometry;
					if (g == null || g.SpindleDirection == SpindleDirectionOptions.Off)
						return "M5";
					return g.SpindleDirection == SpindleDirectionOptions.CCW ? "M4" : "M3";
			}
			return "{" + name + "}";
		}

		/// <summary>
		/// Writes the lines of a section template with the registers set for it.
		/// </summary>
		private void _Section(string template)
		{
			StringBuilder line = new StringBuilder();
			bool words = false;
			foreach (PostProcessor.PPToken t in PostProcessor.Tokenize(template))
			{
				switch (t.Type)
				{
					case PPTokenType.NewLine:
						_EndLine(line, words);
						line.Length = 0;
						words = false;
						break;
					case PPTokenType.Whitespace:
						if (line.Length > 0)
							line.Append(t.Text);
						break;
					case PPTokenType.Comment:
						if (this._Post.Comments)
						{
							// the macros of a comment are written as text
							line.Append(Regex.Replace(t.Text, @"\{\s*([A-Za-z]{2,})\s*\}", m => _Macro(m.Groups[1].Value.ToUpperInvariant())));
						}
						break;
					case PPTokenType.RegisterMacro:
						string word = _Register(t.Text[0]);
						if (word != null)
						{
							if (line.Length > 0 && !char.IsWhiteSpace(line[line.Length - 1]))
								line.Append(' ');
							line.Append(word);
							words = true;
						}
						break;
					case PPTokenType.Macro:
					case PPTokenType.GCodeMacro:
						string value = _Macro(t.Text);
						line.Append(value);
						words |= value.Length > 0;
						break;
					default:
						line.Append(t.Text);
						words = true;
						break;
				}
			}
			_EndLine(line, words);
		}

		private void _EndLine(StringBuilder line, bool words)
		{
			string text = line.ToString().Trim();
			if (text.Length == 0)
				return;
			if (words && this._Post.LineNumberIncrement > 0)
			{
				this._LineNumber += this._Post.LineNumberIncrement;
				text = "N" + this._LineNumber.ToString(CultureInfo.InvariantCulture) + " " + text;
			}
			this._Out.Append(text).Append("\r\n");
		}
		#endregion
	}
}
