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
			CADFileTree.CADFile = ActiveView.CADFile;
			ActiveView.SelectionChanged += delegate
			{
				if (!IgnoreViewSelectionEvent)
					ObjectProperties.SelectedObjects = ActiveView.Selection.ToArray();
			};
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

		/// <summary>
		/// Shows the active drawing in a print preview (File > Print Preview).
		/// </summary>
		public void PrintPreview()
		{
			ElroBex.CAD.Print.PrintFile.ShowPrintPreview(ActiveView);
		}

		/// <summary>
		/// Opens a drawing file in the view; a file that is not a drawing gives a message and
		/// leaves the current drawing.
		/// </summary>
		public void OpenFile(string path)
		{
			CADFile doc;
			if (CADFileIO.CreateHandler(path) != null)
			{
				// Another format (DXF, STEP) is read into a new drawing by its registered reader.
				doc = new CADFile();
				try
				{
					CADFileIO.ImportFile(path, doc);
				}
				catch (Exception ex)
				{
					ThisApplication.MsgBox(string.Format(ElroBex.Util.TextTranslation.Translate("{0} could not be read: {1}"), path, ex.Message),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				SetDocument(doc);
				return;
			}
			try
			{
				doc = CADFile.Open(path);
			}
			catch (Exception ex)
			{
				if (!(ex is System.Xml.XmlException) && !(ex is CBXmlFileUnexpectedElementException) && !(ex is System.IO.IOException)
					&& !(ex is UnauthorizedAccessException) && !(ex is System.Reflection.TargetInvocationException) && !(ex is FormatException))
				{
					throw;
				}
				ThisApplication.MsgBox(string.Format(ElroBex.Util.TextTranslation.Translate("{0} is not a drawing file: {1}"), path, ex.Message),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			SetDocument(doc);
		}
		#endregion

		#region File commands
		// Called by the File menu and the File toolbar.
		public void NewFile()
		{
			if (ActiveView.CADFile != null && !ActiveView.CADFile.CheckModified())
			{
				return;
			}
			SetDocument(new CADFile());
		}

		public void OpenFile()
		{
			if (ActiveView.CADFile != null && !ActiveView.CADFile.CheckModified())
			{
				return;
			}
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = CADFile.FileFilter + "|" + CADFileIO.FileFilters;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					OpenFile(dlg.FileName);
				}
			}
		}

		public void SaveFile()
		{
			CADFile doc = ActiveView.CADFile;
			if (doc == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(doc.Filename))
			{
				SaveFileAs();
				return;
			}
			doc.Save();
		}

		public void SaveFileAs()
		{
			CADFile doc = ActiveView.CADFile;
			if (doc == null)
			{
				return;
			}
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Filter = CADFile.FileFilter;
				dlg.FileName = doc.ShortFilename ?? string.Empty;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					doc.SaveAs(dlg.FileName);
				}
			}
		}

		/// <summary>
		/// Shows the drawing in the view and the drawing tree; the undo steps of the old drawing
		/// are dropped.
		/// </summary>
		private void SetDocument(CADFile doc)
		{
			UndoBuffer = new UndoBuffer();
			ActiveView.ClearSelections();
			ActiveView.CADFile = doc;
			CADFileTree.CADFile = doc;
			ObjectProperties.SelectedObject = null;
			ActiveView.ZoomToFit();
		}
		#endregion

		#region Edit commands
		private const string ClipboardFormat = "ElroBex.Entities";

		// These act on whatever the clicked tree node or the view holds.
		public void EditCut()
		{
			if (_LayersInHand())
			{
				EditCopy();
				DeleteLayers(true);
				return;
			}
			if (ActiveView.Selection.ToEntityArray().Length == 0)
			{
				return;
			}
			EditCopy();
			DeleteSelection(ElroBex.Util.TextTranslation.Translate("Cut"));
		}

		/// <summary>
		/// True when the edit commands act on the layers selected in the drawing tree: the tree
		/// has the focus, or the view has no selection.
		/// </summary>
		private bool _LayersInHand()
		{
			return CADFileTree.SelectedLayers.Count > 0 && (CADFileTree.ContainsFocus || ActiveView.Selection.Count == 0);
		}

		/// <summary>
		/// Puts the selected layers or entities on the clipboard as drawing XML.
		/// </summary>
		public void EditCopy()
		{
			System.Collections.IList items;
			if (_LayersInHand())
			{
				LayerCollection layers = new LayerCollection();
				foreach (Layer l in CADFileTree.SelectedLayers)
				{
					layers.Add(l);
				}
				items = layers;
			}
			else
			{
				EntityCollection entities = new EntityCollection();
				foreach (Entity e in ActiveView.Selection.ToEntityArray())
				{
					entities.Add(e);
				}
				items = entities;
			}
			if (items.Count == 0)
			{
				return;
			}
			System.IO.StringWriter text = new System.IO.StringWriter();
			using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(text))
			{
				CBXmlSerializer.Write(writer, items is LayerCollection ? "Layers" : "Entities", items, items.GetType());
			}
			Clipboard.SetData(ClipboardFormat, text.ToString());
		}

		/// <summary>
		/// Adds the entities on the clipboard to the active layer, or the layers on it to the
		/// drawing, and selects the pasted entities.
		/// </summary>
		public void EditPaste()
		{
			CADFile doc = ActiveView.CADFile;
			string text = Clipboard.GetData(ClipboardFormat) as string;
			if (doc == null || string.IsNullOrEmpty(text))
			{
				return;
			}
			object items;
			using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(new System.IO.StringReader(text)))
			{
				reader.MoveToContent();
				items = CBXmlSerializer.Read(reader, reader.LocalName == "Layers" ? typeof(LayerCollection) : typeof(EntityCollection));
			}
			UndoBuffer.AddUndoPoint(ElroBex.Util.TextTranslation.Translate("Paste"));
			List<Entity> pasted = new List<Entity>();
			if (items is LayerCollection)
			{
				UndoBuffer.Add(doc.Layers);
				UndoBuffer.Add(doc, "ActiveLayer", true);
				foreach (Layer layer in new List<Layer>((LayerCollection)items))
				{
					string name = layer.Name;
					for (int i = 2; doc.HasLayer(name); i++)
					{
						name = layer.Name + " (" + i + ")";
					}
					List<Entity> entities = new List<Entity>(layer.Entities);
					layer.Entities = new EntityCollection(layer);
					layer.Name = name;
					doc.Layers.Add(layer);
					doc.ActiveLayer = layer;
					foreach (Entity e in entities)
					{
						e.ID = 0;
						doc.Add(e);
						pasted.Add(e);
					}
				}
			}
			else
			{
				Layer layer = doc.EnsureActiveLayer(true);
				UndoBuffer.Add(layer.Entities);
				foreach (Entity e in (EntityCollection)items)
				{
					e.ID = 0;
					doc.Add(e);
					pasted.Add(e);
				}
			}
			ActiveView.ClearSelections();
			ActiveView.Select(pasted);
			CADFileTree.RefreshTree();
			ActiveView.RefreshView();
		}

		public void EditPasteFormat()
		{
			throw new NotImplementedException();
		}

		public void EditDelete()
		{
			DeleteSelection(ElroBex.Util.TextTranslation.Translate("Delete"));
		}

		/// <summary>
		/// Removes the selected entities from their layers in one undo step.
		/// </summary>
		private void DeleteSelection(string stepName)
		{
			CADFile doc = ActiveView.CADFile;
			Entity[] selected = ActiveView.Selection.ToEntityArray();
			if (doc == null || selected.Length == 0)
			{
				return;
			}
			UndoBuffer.AddUndoPoint(stepName);
			List<Layer> recorded = new List<Layer>();
			foreach (Entity e in selected)
			{
				Layer layer = e.Parent as Layer;
				if (layer != null && !recorded.Contains(layer))
				{
					UndoBuffer.Add(layer.Entities);
					recorded.Add(layer);
				}
				doc.RemovePrimitive(e);
			}
			ActiveView.ClearSelections();
			CADFileTree.RefreshTree();
			ActiveView.RefreshView();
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
		/// <summary>
		/// Adds a layer with a new name to the view's drawing, makes it active and starts editing
		/// its name in the tree.
		/// </summary>
		public void CreateLayer(ICADView view)
		{
			CADFile doc = view.CADFile;
			if (doc == null)
			{
				return;
			}
			UndoBuffer.AddUndoPoint(ElroBex.Util.TextTranslation.Translate("New Layer"));
			UndoBuffer.Add(doc.Layers);
			UndoBuffer.Add(doc, "ActiveLayer", true);
			int i = 1;
			while (doc.HasLayer(string.Format(ElroBex.Util.TextTranslation.Translate("Layer{0}"), i)))
			{
				i++;
			}
			Layer layer = doc.CreateLayer(string.Format(ElroBex.Util.TextTranslation.Translate("Layer{0}"), i));
			doc.ActiveLayer = layer;
			doc.OnModified();
			if (view.DrawingTree != null)
			{
				view.DrawingTree.RefreshTree();
				view.DrawingTree.EditNodeName(layer);
			}
		}

		/// <summary>
		/// With selectedInTree true, deletes the layers selected in the drawing tree.
		/// </summary>
		public void DeleteLayers(bool selectedInTree)
		{
			CADFile doc = ActiveView.CADFile;
			if (doc == null)
			{
				return;
			}
			List<Layer> layers = selectedInTree ? CADFileTree.SelectedLayers : new List<Layer>();
			if (!selectedInTree && doc.ActiveLayer != null)
			{
				layers.Add(doc.ActiveLayer);
			}
			if (layers.Count == 0)
			{
				return;
			}
			UndoBuffer.AddUndoPoint(ElroBex.Util.TextTranslation.Translate("Delete Layer"));
			UndoBuffer.Add(doc, "ActiveLayer", true);
			UndoBuffer.Add(doc.Layers);
			foreach (Layer layer in layers)
			{
				doc.Layers.Remove(layer);
			}
			// The last remaining layer becomes active; with no layer left there is none.
			doc.EnsureActiveLayer(false);
			doc.OnModified();
			ActiveView.ClearSelections();
			CADFileTree.CADFile = doc;
			ActiveView.RefreshView();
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
