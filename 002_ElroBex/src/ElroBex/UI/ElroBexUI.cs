namespace ElroBex.UI
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
	using System.Net;
	using System.Reflection;
	using System.Text;
	using System.Windows.Forms;

	using ElroBex.CAD;
	using ElroBex.CAM;
	using ElroBex.Util;

	/// <summary>
	/// The hub of the user interface: the drawing view, the trees, the property grid, the undo
	/// buffer and the menus, plus the commands the menus and toolbars call. Plug-ins receive it in
	/// InitPlugin. MainUI is set only after the constructor returns.
	/// </summary>
	public class ElroBexUI
	{
		#region Static members
		public static ElroBexUI MainUI;

		public static StatusBar MainStatusBar;
		public static StatusBarPanel StatusBarCoordinates;
		public static StatusBarPanel UndoStatus;
		public static FileToolStrip FileToolBar;

		public static CAMTemplate ActiveCAMTemplate;

		/// <summary>
		/// Win32 GetKeyState semantics for the modifier keys: a value with the upper 16 bits set
		/// while the key is down, else 0. Other keys read 0.
		/// </summary>
		public static int GetKeyState(Keys key)
		{
			Keys modifier;
			switch (key)
			{
				case Keys.ShiftKey:
				case Keys.LShiftKey:
				case Keys.RShiftKey:
					modifier = Keys.Shift;
					break;
				case Keys.ControlKey:
				case Keys.LControlKey:
				case Keys.RControlKey:
					modifier = Keys.Control;
					break;
				case Keys.Menu:
				case Keys.LMenu:
				case Keys.RMenu:
					modifier = Keys.Alt;
					break;
				default:
					return 0;
			}
			return (Control.ModifierKeys & modifier) != 0 ? short.MinValue : 0;
		}
		#endregion

		#region Parts of the user interface
		public CADView ActiveView { get; private set; }
		public UndoBuffer UndoBuffer { get; private set; }
		public XPropertyGrid ObjectProperties { get; private set; }
		public CBFileTreeView CADFileTree { get; private set; }
		public CBFileTreeView SystemTree { get; private set; }
		public MenuManager Menus { get; private set; }
		public MenuManagerViewContext ViewContextMenus { get; private set; }

		/// <summary>
		/// The scripts window; null while it has not been opened.
		/// </summary>
		public Scripts Scripts { get; set; }

		public bool IgnoreViewSelectionEvent { get; set; }
		#endregion

		public ElroBexUI()
		{
			UndoBuffer = new UndoBuffer();
			ObjectProperties = new XPropertyGrid();
			CADFileTree = new CBFileTreeView();
			SystemTree = new CBFileTreeView();
			ActiveView = new CADView();
			ActiveView.DrawingTree = CADFileTree;
			// The program starts on a new, empty drawing (one layer).
			ActiveView.CADFile = new CADFile();
			Menus = new MenuManager();
			ViewContextMenus = new MenuManagerViewContext(ActiveView);
		}

		#region Start and close
		/// <summary>
		/// Loads every assembly of the plugins folder beside the program and calls the public
		/// static InitPlugin(ElroBexUI) of each of its classes that has one. A plug-in that fails
		/// is logged and the others still load.
		/// </summary>
		public void InitPlugins()
		{
			string folder = Path.Combine(Application.StartupPath, "plugins");
			if (!Directory.Exists(folder))
				return;
			foreach (string file in Directory.GetFiles(folder, "*.dll"))
			{
				try
				{
					Assembly plugin = Assembly.LoadFrom(file);
					foreach (Type t in plugin.GetExportedTypes())
					{
						MethodInfo init = t.GetMethod("InitPlugin", BindingFlags.Public | BindingFlags.Static,
							null, new Type[] { typeof(ElroBexUI) }, null);
						if (init != null)
							init.Invoke(null, new object[] { this });
					}
				}
				catch (Exception ex)
				{
					if (ex is TargetInvocationException && ex.InnerException != null)
						ex = ex.InnerException;
					ThisApplication.AddLogMessage(LogLevel.Error,
						string.Format("Plug-in {0} failed to load: {1}", Path.GetFileName(file), ex.Message));
				}
			}
		}

		/// <summary>
		/// Passes the texts of the main menu, plug-in items included, through TextTranslation.
		/// </summary>
		public void CheckTranslations()
		{
			_TranslateItems(Menus.mnuMain.Items);
		}

		private static void _TranslateItems(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				item.Text = TextTranslation.Translate(item.Text);
				ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
				if (dropDown != null)
					_TranslateItems(dropDown.DropDownItems);
			}
		}

		/// <summary>
		/// Compares the program's version with the one published on the web site and offers the
		/// download when that is newer; a failure is logged. Runs on its own thread.
		/// </summary>
		public void CheckForNewVersion()
		{
			try
			{
				WebClient web = new WebClient();
				byte[] data = web.DownloadData(@"http://www.cam-workbench.example/ELROBEX/ver");
				Version newVersion = new Version(Encoding.ASCII.GetString(data).Trim());
				Version localVersion = Assembly.GetEntryAssembly().GetName().Version;
				if (newVersion.CompareTo(localVersion) > 0)
				{
					string message = string.Format("A newer version is available [{0}].\r\nWould you like to download it?", newVersion);
					if (ThisApplication.MsgBox(message, MessageBoxButtons.YesNo) == DialogResult.Yes)
						Process.Start(@"http://www.cam-workbench.example/ELROBEX/download.htm");
				}
				else
				{
					ThisApplication.AddLogMessage(LogLevel.Info, "Version is up to date.");
				}
			}
			catch (Exception ex)
			{
				ThisApplication.AddLogMessage(LogLevel.Error, string.Format("Version Check Error : {0}", ex.Message));
			}
		}

		public void SaveConfigSettings()
		{
			ElroBexConfig.WriteConfigFile();
		}

		/// <summary>
		/// Last step of closing the program: the scripts window goes with it (its unsaved work
		/// was asked about before).
		/// </summary>
		public void OnAppClose()
		{
			if (Scripts != null)
				Scripts.Dispose();
		}

		public void OpenFile(string path)
		{
			throw new NotImplementedException();
		}
		#endregion

		#region File commands
		// Called by the File menu and the File toolbar.
		public void NewFile()
		{
			throw new NotImplementedException();
		}

		public void OpenFile()
		{
			throw new NotImplementedException();
		}

		public void SaveFile()
		{
			throw new NotImplementedException();
		}

		public void SaveFileAs()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Shows the active drawing in a print preview (File > Print Preview).
		/// </summary>
		public void PrintPreview()
		{
			throw new NotImplementedException();
		}
		#endregion

		#region Edit commands
		// These act on whatever the clicked tree node or the view holds.
		public void EditCut()
		{
			throw new NotImplementedException();
		}

		public void EditCopy()
		{
			throw new NotImplementedException();
		}

		public void EditPaste()
		{
			throw new NotImplementedException();
		}

		public void EditPasteFormat()
		{
			throw new NotImplementedException();
		}

		public void EditDelete()
		{
			throw new NotImplementedException();
		}
		#endregion

		#region Draw commands
		public void InsertPolyline()
		{
			throw new NotImplementedException();
		}

		public void InsertCircle()
		{
			throw new NotImplementedException();
		}

		public void InsertPoints()
		{
			throw new NotImplementedException();
		}

		public void InsertRectangle()
		{
			throw new NotImplementedException();
		}

		public void InsertArc()
		{
			throw new NotImplementedException();
		}

		public void InsertText()
		{
			throw new NotImplementedException();
		}
		#endregion

		#region Machining commands
		public void InsertCAM_25DProfile()
		{
			throw new NotImplementedException();
		}

		public void InsertCAM_Pocket()
		{
			throw new NotImplementedException();
		}

		public void InsertCAM_Engrave()
		{
			throw new NotImplementedException();
		}

		public void InsertCAM_3DSurface()
		{
			throw new NotImplementedException();
		}

		public void InsertCAM_Drill()
		{
			throw new NotImplementedException();
		}

		public void InsertCAM_BasRelief()
		{
			throw new NotImplementedException();
		}

		public void InsertCAM_NCFile()
		{
			throw new NotImplementedException();
		}

		public void GenerateGCodeOutput()
		{
			throw new NotImplementedException();
		}

		public void ResetToDefaults(List<MachineOp> mops)
		{
			throw new NotImplementedException();
		}
		#endregion

		#region Layers
		public void CreateLayer(ICADView view)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// With selectedInTree true, deletes the layers selected in the drawing tree.
		/// </summary>
		public void DeleteLayers(bool selectedInTree)
		{
			throw new NotImplementedException();
		}
		#endregion

		#region Toolpath filter
		public bool ToolpathFilterVisible
		{
			get { return ActiveView.ToolpathFilterVisible; }
		}

		public void ShowToolpathFilter(bool show)
		{
			ActiveView.ShowToolpathFilter(show);
		}
		#endregion
	}
}
