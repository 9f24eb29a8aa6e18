using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ElroBex.CAD;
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

		public static void GenerateToolpaths(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void GenerateToolpaths(ICADView view, List<CAMPart> parts)
		{
			throw new NotImplementedException();
		}

		public static void GenerateToolpaths(ICADView view, List<MachineOp> mops)
		{
			throw new NotImplementedException();
		}

		public static void GenerateGCodeOutput(ICADView view)
		{
			CADFile doc = view.CADFile;
			List<MachineOp> mops = new List<MachineOp>();
			foreach (MachineOp mop in doc.MachineOps)
			{
				if (mop.Enabled)
					mops.Add(mop);
			}
			if (doc.ActivePart != null && doc.ActivePart.Enabled)
			{
				foreach (MachineOp mop in doc.ActivePart.MachineOps)
				{
					if (mop.Enabled)
						mops.Add(mop);
				}
			}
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

		public static void ToolpathsToGeometry(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void ToolpathsToGeometry(ICADView view, CAMPart part)
		{
			throw new NotImplementedException();
		}

		public static void ToolpathsToGeometry(ICADView view, MachineOp mop)
		{
			throw new NotImplementedException();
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

		public static void CreatePart(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void DeletePart(ICADView view, CAMPart part)
		{
			throw new NotImplementedException();
		}

		public static void ExportToolpathsToDXF(ICADView view, CAMPart part)
		{
			throw new NotImplementedException();
		}

		public static void NestToPointList(ICADView view, CAMPart part)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The operation may be null.
		/// </summary>
		public static void SetStartPoint(MachineOp mop)
		{
			throw new NotImplementedException();
		}

		public static void SpeedsAndFeedsCalculator(ICADView view, MachineOp mop)
		{
			throw new NotImplementedException();
		}

		public static void DeleteMachineOp(ICADView view, List<MachineOp> mops)
		{
			throw new NotImplementedException();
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
