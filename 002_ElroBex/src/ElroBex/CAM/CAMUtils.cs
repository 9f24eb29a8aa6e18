using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ElroBex.CAD;
using ElroBex.CAD.DXF;
using ElroBex.Geom;
using ElroBex.UI;
using ElroBex.Util;

namespace ElroBex.CAM
{
	/// <summary>
	/// The machining commands of the menus: generating toolpaths, writing G-code, parts and the
	/// machining origin.
	/// </summary>
	public static class CAMUtils
	{
		/// <summary>
		/// The full name of the G-code file to write for the requested name; null when the user
		/// cancels.
		/// </summary>
		public static string GetMainGCodeFilename(string requested, bool prompt)
		{
			return _GetGCodeFilename(ElroBexUI.MainUI.ActiveView.CADFile, requested, prompt);
		}

		/// <summary>
		/// Adds the operation, on the entities selected in the view, to the active part of the
		/// drawing (to the drawing's own operations when there is none), named after its kind,
		/// with the active CAM style applied; an undo step.
		/// </summary>
		public static void InsertMachineOp(ICADView view, MachineOp mop)
		{
			CADFile doc = view.CADFile;
			MOPFromGeometry g = mop as MOPFromGeometry;
			if (g != null)
			{
				List<int> ids = new List<int>();
				foreach (object o in view.SelectedEntities)
				{
					if (o is Entity)
						ids.Add(((Entity)o).ID);
				}
				g.PrimitiveIds = ids.ToArray();
			}
			ApplyActiveDefaults(mop);
			MachineOpCollection ops = doc.ActivePart != null ? doc.ActivePart.MachineOps : doc.MachineOps;
			string kind = mop.GetType().Name.Substring(3);
			int n = 1;
			while (_HasName(ops, kind + n))
				n++;
			mop.Name = kind + n;
			if (ElroBexUI.MainUI != null)
			{
				ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(TextTranslation.Translate("Insert machining operation"));
				ElroBexUI.MainUI.UndoBuffer.Add(ops);
			}
			ops.Add(mop);
			doc.OnModified();
			if (view.DrawingTree != null)
				view.DrawingTree.RefreshTree();
			if (ElroBexUI.MainUI != null)
				ElroBexUI.MainUI.ObjectProperties.SelectedObject = mop;
			view.RefreshView();
		}

		private static bool _HasName(MachineOpCollection ops, string name)
		{
			foreach (MachineOp m in ops)
			{
				if (m.Name == name)
					return true;
			}
			return false;
		}

		/// <summary>
		/// The operations of the enabled parts, then those of the drawing itself: the drawing
		/// tree's order.
		/// </summary>
		public static List<MachineOp> EnabledPartOps(CADFile doc)
		{
			List<MachineOp> mops = new List<MachineOp>();
			foreach (CAMPart part in doc.Parts)
			{
				if (part.Enabled)
					mops.AddRange(part.MachineOps);
			}
			mops.AddRange(doc.MachineOps);
			return mops;
		}

		/// <summary>
		/// The part nested to a point list that holds the operation, or null.
		/// </summary>
		public static CAMPart NestedPart(CADFile doc, MachineOp mop)
		{
			return doc.Parts.Find(p => p.NestingMethod == NestingMethod.PointList && p.NestPoints.Length > 0 && p.MachineOps.Contains(mop));
		}

		/// <summary>
		/// Generates the toolpaths of every enabled operation of the drawing and its enabled parts.
		/// </summary>
		public static void GenerateToolpaths(ICADView view)
		{
			GenerateToolpaths(view, EnabledPartOps(view.CADFile));
		}

		/// <summary>
		/// Generates the toolpaths of the enabled operations of the enabled parts.
		/// </summary>
		public static void GenerateToolpaths(ICADView view, List<CAMPart> parts)
		{
			List<MachineOp> mops = new List<MachineOp>();
			foreach (CAMPart part in parts)
			{
				if (part.Enabled)
					mops.AddRange(part.MachineOps);
			}
			GenerateToolpaths(view, mops);
		}

		/// <summary>
		/// Generates the toolpaths of the given operations that are enabled, then shows them.
		/// </summary>
		public static void GenerateToolpaths(ICADView view, List<MachineOp> mops)
		{
			view.StartThinking();
			try
			{
				foreach (MachineOp mop in mops)
				{
					if (mop.Enabled)
						mop.GenerateToolpaths(view.CADFile);
				}
			}
			finally
			{
				view.StopThinking();
			}
			view.RefreshView();
		}

		public static void GenerateGCodeOutput(ICADView view)
		{
			CADFile doc = view.CADFile;
			List<MachineOp> mops = EnabledPartOps(doc).FindAll(m => m.Enabled);
			_ProduceGCode(view, mops, doc.ShortFilename != null ? Path.GetFileNameWithoutExtension(doc.ShortFilename) : "output");
		}

		/// <summary>
		/// Writes the G-code of one part or of one operation; the other argument is null.
		/// </summary>
		public static void GenerateGCodeOutput(ICADView view, CAMPart part, MachineOp mop)
		{
			List<MachineOp> mops = new List<MachineOp>();
			if (part != null)
			{
				foreach (MachineOp m in part.MachineOps)
				{
					if (m.Enabled)
						mops.Add(m);
				}
				_ProduceGCode(view, mops, part.Name);
			}
			else if (mop != null)
			{
				mops.Add(mop);
				_ProduceGCode(view, mops, mop.Name);
			}
		}

		public static void SetMachiningOrigin(MachiningOptions options)
		{
			if (options == null)
				return;
			_PickOrigin(TextTranslation.Translate("Pick the machining origin"), delegate(Point3F p)
			{
				ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(TextTranslation.Translate("Set machining origin"));
				ElroBexUI.MainUI.UndoBuffer.Add(options, "Origin", true);
				options.Origin = p.ToString();
			});
		}

		public static void SetMachiningOrigin(CAMPart part)
		{
			if (part == null)
				return;
			_PickOrigin(TextTranslation.Translate("Pick the machining origin of the part"), delegate(Point3F p)
			{
				// the part's operations measure from the picked point: their offset from the
				// drawing's machining origin
				Point3F origin = Point3F.Parse(ElroBexUI.MainUI.ActiveView.CADFile.MachiningOptions.Origin);
				string offset = new Point3F(p.X - origin.X, p.Y - origin.Y, p.Z - origin.Z).ToString();
				ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(TextTranslation.Translate("Set machining origin"));
				foreach (MachineOp mop in part.MachineOps)
				{
					ElroBexUI.MainUI.UndoBuffer.Add(mop, "GCodeOriginOffSet", true);
					mop.GCodeOriginOffSet = offset;
				}
			});
		}

		/// <summary>
		/// Copies the toolpaths of every operation of the drawing and its parts onto the active
		/// layer as drawing geometry.
		/// </summary>
		public static void ToolpathsToGeometry(ICADView view)
		{
			ToolpathsToGeometry(view, AllMachineOps(view.CADFile));
		}

		public static void ToolpathsToGeometry(ICADView view, CAMPart part)
		{
			ToolpathsToGeometry(view, new List<MachineOp>(part.MachineOps));
		}

		public static void ToolpathsToGeometry(ICADView view, MachineOp mop)
		{
			ToolpathsToGeometry(view, new List<MachineOp> { mop });
		}

		/// <summary>
		/// One undo step; refused, with the code's message, when the licence is not valid (an
		/// expired trial).
		/// </summary>
		private static void ToolpathsToGeometry(ICADView view, List<MachineOp> mops)
		{
			if (!Registration.Licence.IsValid())
			{
				ThisApplication.AddLogMessage(StringDecoder.Decode("RQB2AGEAbAB1AGEAdABpAG8AbgAgAHAAZQByAGkAbwBkACAAZQB4AHAAaQByAGUAZAAuACAAIABQAGwAZQBhAHMAZQAgAHIAZQBnAGkAcwB0AGUAcgAgAEMAYQBtAEIAYQBtACAAdABvACAAYwBvAG4AdABpAG4AdQBlAA=="));
				return;
			}
			CADFile doc = view.CADFile;
			UndoBuffer undo = ElroBexUI.MainUI.UndoBuffer;
			undo.AddUndoPoint(TextTranslation.Translate("Toolpaths to geometry"));
			if (doc.ActiveLayer == null)
			{
				undo.Add(doc.Layers);
				undo.Add(doc, "ActiveLayer", true);
			}
			else
			{
				undo.Add(doc.ActiveLayer.Entities);
			}
			foreach (MachineOp mop in mops)
			{
				foreach (Entity e in ToolpathEntities(mop))
					doc.Add(e);
			}
			doc.OnModified();
			if (view.DrawingTree != null)
				view.DrawingTree.RefreshTree();
			view.RefreshView();
		}

		/// <summary>
		/// The toolpaths of the operation as new drawing entities, in cutting order: the
		/// sequence (moved by each path's Z offset) when the operation has no plain toolpaths,
		/// else its toolpaths, the drill points of an NC file and the points of a drill operation.
		/// </summary>
		public static List<Entity> ToolpathEntities(MachineOp mop)
		{
			List<Entity> result = new List<Entity>();
			ToolpathSequence sequence = mop.Toolpaths2;
			if (sequence != null && ((mop.ToolPaths != null && mop.ToolPaths.Length > 0) || mop is MOPNCFile || mop is MOPDrill))
				sequence = null;
			if (sequence != null)
			{
				foreach (int index in sequence.CutOrder)
				{
					Polyline toolpath = (Polyline)sequence.Toolpaths[index].Toolpath.Clone();
					double zoffset = sequence.Toolpaths[index].ZOffset;
					if (zoffset != 0d)
					{
						Matrix4x4F transform = new Matrix4x4F();
						transform.Translate(0d, 0d, zoffset);
						toolpath.ApplyTransformation(transform);
					}
					result.Add(toolpath);
				}
				return result;
			}
			foreach (Polyline toolpath in mop.ToolPaths)
				result.Add(new Polyline(toolpath));
			if (mop is MOPNCFile)
			{
				GCodeFile gcode = ((MOPNCFile)mop).gcode;
				if (gcode != null && gcode.DrillPoints != null)
				{
					foreach (PointList drillpoints in gcode.DrillPoints)
						result.Add(new PointList(drillpoints));
				}
			}
			if (mop is MOPDrill)
			{
				Point3FArray points = ((MOPDrill)mop).GetPointList();
				if (points != null)
				{
					PointList pointlist = new PointList();
					pointlist.Points.AddRange(points.ToArray());
					result.Add(pointlist);
				}
			}
			return result;
		}

		/// <summary>
		/// The operations of the drawing followed by those of each part.
		/// </summary>
		public static List<MachineOp> AllMachineOps(CADFile doc)
		{
			List<MachineOp> mops = new List<MachineOp>(doc.MachineOps);
			foreach (CAMPart part in doc.Parts)
				mops.AddRange(part.MachineOps);
			return mops;
		}

		public static void BrowseGCodeFolder(MachiningOptions options)
		{
			if (options == null)
				return;
			string folder = Path.GetDirectoryName(_FullGCodePath(ElroBexUI.MainUI.ActiveView.CADFile, options));
			if (!Directory.Exists(folder))
			{
				ThisApplication.MsgBox(string.Format(TextTranslation.Translate("The folder {0} does not exist."), folder));
				return;
			}
			if (_ShellOpen(folder))
				return;
			// no file manager: the folder in the program's own file dialog, the file chosen opened
			// for editing
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.InitialDirectory = folder;
				dlg.Filter = _GCodeFilter;
				if (dlg.ShowDialog(ThisApplication.TopWindow) == DialogResult.OK)
					_Edit(dlg.FileName);
			}
		}

		public static void EditGCode(MachiningOptions options)
		{
			if (options == null)
				return;
			string file = _FullGCodePath(ElroBexUI.MainUI.ActiveView.CADFile, options);
			if (string.IsNullOrEmpty(options.OutFile) || !File.Exists(file))
			{
				ThisApplication.MsgBox(string.Format(TextTranslation.Translate("The G-code file {0} does not exist."), file));
				return;
			}
			_Edit(file);
		}

		/// <summary>
		/// Adds a part with a new name to the drawing, makes it the active part and starts
		/// editing its name in the tree.
		/// </summary>
		public static CAMPart CreatePart(ICADView view)
		{
			CADFile doc = view.CADFile;
			UndoBuffer undo = ElroBexUI.MainUI.UndoBuffer;
			undo.AddUndoPoint(TextTranslation.Translate("New Part"));
			undo.Add(doc.Parts);
			undo.Add(doc, "ActivePart", true);
			CAMPart part = new CAMPart(doc);
			part.Name = GetUniquePartName(doc, TextTranslation.Translate("Part"));
			doc.Parts.Add(part);
			doc.ActivePart = part;
			doc.OnModified();
			if (view.DrawingTree != null)
			{
				view.DrawingTree.RefreshTree();
				view.DrawingTree.EditNodeName(part);
			}
			return part;
		}

		/// <summary>
		/// The name followed by the first number no part of the drawing has.
		/// </summary>
		public static string GetUniquePartName(CADFile doc, string basename)
		{
			for (int i = 1; ; i++)
			{
				string name = basename + i;
				if (!doc.Parts.Exists(p => p.Name == name))
					return name;
			}
		}

		/// <summary>
		/// Removes the part and its operations from the drawing; an active part leaves no part
		/// active.
		/// </summary>
		public static void DeletePart(ICADView view, CAMPart part)
		{
			CADFile doc = view.CADFile;
			UndoBuffer undo = ElroBexUI.MainUI.UndoBuffer;
			undo.AddUndoPoint(TextTranslation.Translate("Delete Part"));
			undo.Add(doc.Parts);
			undo.Add(doc, "ActivePart", true);
			doc.Parts.Remove(part);
			if (doc.ActivePart == part)
				doc.ActivePart = null;
			doc.OnModified();
			if (view.DrawingTree != null)
				view.DrawingTree.RefreshTree();
			view.RefreshView();
		}

		/// <summary>
		/// Asks for a DXF file and writes the toolpaths of the part's operations to it.
		/// </summary>
		public static void ExportToolpathsToDXF(ICADView view, CAMPart part)
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Filter = "DXF files (*.dxf)|*.dxf|All files (*.*)|*.*";
				dlg.DefaultExt = "dxf";
				dlg.FileName = (part.Name ?? "toolpaths") + ".dxf";
				if (dlg.ShowDialog() != DialogResult.OK)
					return;
				if (ExportToolpathsToDXF(part, dlg.FileName))
					ThisApplication.AddLogMessage(string.Format(TextTranslation.Translate("Toolpaths written to {0}"), dlg.FileName));
			}
		}

		/// <summary>
		/// Writes the toolpaths of the part's enabled operations to the DXF file; false when one
		/// could not be written.
		/// </summary>
		public static bool ExportToolpathsToDXF(CAMPart part, string path)
		{
			List<Entity> entities = new List<Entity>();
			foreach (MachineOp mop in part.MachineOps)
			{
				if (mop.Enabled)
					entities.AddRange(ToolpathEntities(mop));
			}
			return new DXFWriter().WriteFile(path, entities);
		}

		/// <summary>
		/// Nests the part at the points of the point lists selected in the view: copies of the
		/// part are cut at each point.
		/// </summary>
		public static void NestToPointList(ICADView view, CAMPart part)
		{
			List<Point3F> points = new List<Point3F>();
			foreach (object o in view.SelectedEntities ?? new object[0])
			{
				if (o is PointList)
					points.AddRange(((PointList)o).Points.ToArray());
			}
			if (points.Count == 0)
			{
				ThisApplication.MsgBox(TextTranslation.Resource("SELECT_OBJECTS_FIRST"));
				return;
			}
			UndoBuffer undo = ElroBexUI.MainUI.UndoBuffer;
			undo.AddUndoPoint(TextTranslation.Translate("Nest to point list"));
			undo.Add(part, "NestingMethod", true);
			undo.Add(part, "NestPoints", true);
			part.NestingMethod = NestingMethod.PointList;
			part.NestPoints = points.ToArray();
			view.CADFile.OnModified();
			ElroBexUI.MainUI.ObjectProperties.Refresh();
			view.RefreshView();
		}

		/// <summary>
		/// Asks for a point in the view and moves the start of each closed polyline the
		/// operation cuts to the nearest place on it; the operation may be null (nothing is done).
		/// </summary>
		public static void SetStartPoint(MachineOp mop)
		{
			MOPFromGeometry geo = mop as MOPFromGeometry;
			if (geo == null)
				return;
			ICADView view = ElroBexUI.MainUI.ActiveView;
			PointSelectEditMode em = new PointSelectEditMode(view);
			em.OnReturnOK += delegate
			{
				if (em.ReturnValue is Point3F)
					SetStartPoint(view.CADFile, geo, (Point3F)em.ReturnValue);
				view.RefreshView();
			};
			view.SetEditMode(em);
			view.RepaintEditMode();
		}

		/// <summary>
		/// One undo step over the changed polylines.
		/// </summary>
		public static void SetStartPoint(CADFile doc, MOPFromGeometry mop, Point3F start)
		{
			UndoBuffer undo = ElroBexUI.MainUI.UndoBuffer;
			undo.AddUndoPoint(TextTranslation.Translate("Set Start Point"));
			foreach (int id in mop.PrimitiveIds)
			{
				Polyline p = doc.FindPrimitive(id) as Polyline;
				if (p == null || !p.Closed)
					continue;
				undo.Add(p, "Points", true);
				if (PolylineUtils.SetStart(p, (Point2F)start))
					p.Update();
			}
			doc.OnModified();
		}

		/// <summary>
		/// Works out spindle speed and feed rates for the operation's tool from the cutting speed,
		/// the number of flutes and the chip load, and sets them on the operation when accepted.
		/// </summary>
		public static void SpeedsAndFeedsCalculator(ICADView view, MachineOp mop)
		{
			using (SpeedsAndFeedsForm form = new SpeedsAndFeedsForm(mop.ToolDiameter))
			{
				if (form.ShowDialog() != DialogResult.OK)
					return;
				UndoBuffer undo = ElroBexUI.MainUI.UndoBuffer;
				undo.AddUndoPoint(TextTranslation.Translate("Speeds and feeds"));
				undo.Add(mop);
				SetSpeedsAndFeeds(mop, form.SpindleSpeed, form.Feedrate);
				view.CADFile.OnModified();
				ElroBexUI.MainUI.ObjectProperties.Refresh();
			}
		}

		/// <summary>
		/// Spindle speed (rpm) for a cutting speed in m/min on a tool of that diameter (mm).
		/// </summary>
		public static int SpindleSpeedFor(double cuttingSpeed, double diameter)
		{
			return diameter > 0 ? (int)Math.Round(cuttingSpeed * 1000.0 / (Math.PI * diameter)) : 0;
		}

		/// <summary>
		/// Sets the cut feed rate, the plunge feed rate (half of it) and, on an operation cut from
		/// geometry, the spindle speed.
		/// </summary>
		public static void SetSpeedsAndFeeds(MachineOp mop, int spindleSpeed, double feedrate)
		{
			mop.CutFeedrate = feedrate;
			mop.PlungeFeedrate = feedrate / 2.0;
			if (mop is MOPFromGeometry)
				((MOPFromGeometry)mop).SpindleSpeed = spindleSpeed;
		}

		/// <summary>
		/// Removes the operations from the drawing and its parts, as one undo step.
		/// </summary>
		public static void DeleteMachineOp(ICADView view, List<MachineOp> mops)
		{
			CADFile doc = view.CADFile;
			UndoBuffer undo = ElroBexUI.MainUI.UndoBuffer;
			undo.AddUndoPoint(TextTranslation.Translate("Delete MachineOp"));
			List<MachineOpCollection> recorded = new List<MachineOpCollection>();
			foreach (MachineOp mop in mops)
			{
				MachineOpCollection owner = OwnerOf(doc, mop);
				if (owner == null)
					continue;
				if (!recorded.Contains(owner))
				{
					undo.Add(owner);
					recorded.Add(owner);
				}
				owner.Remove(mop);
			}
			doc.OnModified();
			if (view.DrawingTree != null)
				view.DrawingTree.RefreshTree();
			view.RefreshView();
		}

		/// <summary>
		/// The operation list of the drawing or part that holds the operation, or null.
		/// </summary>
		public static MachineOpCollection OwnerOf(CADFile doc, MachineOp mop)
		{
			if (doc.MachineOps.Contains(mop))
				return doc.MachineOps;
			foreach (CAMPart part in doc.Parts)
			{
				if (part.MachineOps.Contains(mop))
					return part.MachineOps;
			}
			return null;
		}

		/// <summary>
		/// Gives a new operation its defaults: the settings of the active CAM style (through the
		/// styles it inherits from), its tool settings included.
		/// </summary>
		public static void ApplyActiveDefaults(MachineOp mop)
		{
			CAMTemplate style = ActiveStyleSettings();
			if (style != null)
				style.ApplyTemplateToMOP(mop);
		}

		/// <summary>
		/// The settings the active CAM style stands for, through the styles it inherits from; null
		/// when no style is active.
		/// </summary>
		public static CAMTemplate ActiveStyleSettings()
		{
			CAMTemplate style = ElroBexUI.ActiveCAMTemplate;
			return style is CAMStyle ? ((CAMStyle)style).Resolve() : style;
		}

		#region G-code output
		private const string _GCodeFilter = "G-code files (*.nc;*.tap;*.ngc;*.gcode)|*.nc;*.tap;*.ngc;*.gcode|All files (*.*)|*.*";

		/// <summary>
		/// The full name of the drawing's G-code file: OutFile from the drawing's folder (the
		/// working folder while the drawing has no file).
		/// </summary>
		private static string _FullGCodePath(CADFile doc, MachiningOptions options)
		{
			string file = string.IsNullOrEmpty(options.OutFile) ? "output.nc" : options.OutFile;
			return Path.GetFullPath(FileUtils.GetFullPath(doc, file));
		}

		/// <summary>
		/// OutFile of the drawing; asked (with the requested name offered) when it is unset or
		/// prompt is true, and then kept in OutFile. Null when the user cancels.
		/// </summary>
		private static string _GetGCodeFilename(CADFile doc, string requested, bool prompt)
		{
			MachiningOptions options = doc.MachiningOptions;
			if (!prompt && !string.IsNullOrEmpty(options.OutFile))
				return _FullGCodePath(doc, options);
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Title = TextTranslation.Translate("G-code file");
				dlg.Filter = _GCodeFilter;
				dlg.DefaultExt = "nc";
				string name = string.IsNullOrEmpty(requested) ? "output" : requested;
				dlg.FileName = Path.HasExtension(name) ? name : name + ".nc";
				if (doc.Filename != null)
					dlg.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(doc.Filename));
				if (dlg.ShowDialog(ThisApplication.TopWindow) != DialogResult.OK)
					return null;
				options.OutFile = FileUtils.GetRelativePath(doc, dlg.FileName);
				doc.OnModified();
				return dlg.FileName;
			}
		}

		/// <summary>
		/// Writes the G-code of the operations into the drawing's G-code file, first rebuilding
		/// their toolpaths as RebuildToolpathBeforePost says.
		/// </summary>
		private static void _ProduceGCode(ICADView view, List<MachineOp> mops, string requested)
		{
			CADFile doc = view.CADFile;
			string filename = _GetGCodeFilename(doc, requested, false);
			if (filename == null)
				return;
			bool rebuild = true;
			RebuildToolpathOptions when = doc.MachiningOptions.RebuildToolpathBeforePost;
			if (when == RebuildToolpathOptions.Prompt)
			{
				DialogResult res = ThisApplication.MsgBox(
					TextTranslation.Translate("Generate the toolpaths again before writing the G-code?"),
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (res == DialogResult.Cancel)
					return;
				rebuild = res == DialogResult.Yes;
			}
			else if (when == RebuildToolpathOptions.IfNeeded)
			{
				rebuild = false;
			}
			view.StartThinking();
			try
			{
				MachineOpToGCode writer = new MachineOpToGCode(doc, mops, rebuild);
				writer.OutFile = filename;
				writer.GenerateGCodeFile();
			}
			catch (Exception ex)
			{
				ThisApplication.HandleException(ex);
			}
			finally
			{
				view.StopThinking();
			}
			view.RefreshView();
		}

		/// <summary>
		/// Lets the user pick a point in the view and hands it on.
		/// </summary>
		private static void _PickOrigin(string prompt, Action<Point3F> set)
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			PointSelectEditMode em = new PointSelectEditMode(view);
			em.Prompt = prompt;
			em.OnReturnOK += delegate
			{
				if (!(em.ReturnValue is Point3F))
					return;
				set((Point3F)em.ReturnValue);
				view.CADFile.OnModified();
				ElroBexUI.MainUI.ObjectProperties.Refresh();
				view.RefreshView();
			};
			view.SetEditMode(em);
		}

		/// <summary>
		/// Opens the file or folder with the program the system has for it; false when there is
		/// none.
		/// </summary>
		private static bool _ShellOpen(string path)
		{
			try
			{
				ProcessStartInfo psi;
				if (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX)
				{
					psi = new ProcessStartInfo("xdg-open", "\"" + path + "\"");
					psi.UseShellExecute = false;
				}
				else
				{
					psi = new ProcessStartInfo(path);
					psi.UseShellExecute = true;
				}
				Process.Start(psi);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Opens the file in the system's editor, else in the program's own text editor window.
		/// </summary>
		private static void _Edit(string file)
		{
			if (_ShellOpen(file))
				return;
			ElroBexUI ui = ElroBexUI.MainUI;
			if (ui.Scripts == null || ui.Scripts.IsDisposed)
			{
				ui.Scripts = new Scripts();
				ui.Scripts.FormClosed += delegate { ui.Scripts = null; };
			}
			if (!ui.Scripts.CheckModified())
				return;
			ui.Scripts.OpenFile(file);
			ui.Scripts.Show();
			ui.Scripts.Activate();
		}
		#endregion
	}
}
