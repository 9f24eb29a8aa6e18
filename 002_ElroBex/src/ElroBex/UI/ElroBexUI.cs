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
	using ElroBex.Geom;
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
				{
					// a selection made in the view or by a command is no longer the tree's
					CADFileTree.ClearNodeSelection();
					ObjectProperties.SelectedObjects = ActiveView.Selection.ToArray();
				}
				CBFileTreeView.MenuTree = null;
			};
			Menus = new MenuManager();
			ViewContextMenus = new MenuManagerViewContext(ActiveView);
			SystemTree.RefreshSystemTree();
			if (ElroBexConfig.Defaults.PostProcessors != null)
				SystemTree.ShowPostProcessors(ElroBexConfig.Defaults.PostProcessors);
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
		/// Shows the drawing in the view, the drawing tree and the view menu's check marks; the
		/// undo steps of the old drawing are dropped.
		/// </summary>
		private void SetDocument(CADFile doc)
		{
			UndoBuffer = new UndoBuffer();
			if (UndoStatus != null)
				UndoStatus.Text = string.Empty;
			ActiveView.ClearSelections();
			ActiveView.CADFile = doc;
			CADFileTree.CADFile = doc;
			ObjectProperties.SelectedObject = null;
			ViewContextMenus.RefreshCheckedMenus();
			ActiveView.ZoomToFit();
		}
		#endregion

		#region Edit commands
		private const string ClipboardFormat = "ElroBex.Entities";

		// These act on whatever the clicked tree node or the view holds.
		public void EditCut()
		{
			if (_TreeItemsInHand() != null)
			{
				EditCopy();
				EditDelete();
				return;
			}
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
			if (_CopyTreeItems())
			{
				return;
			}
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
			if (_PasteTreeItems())
			{
				return;
			}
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

		/// <summary>
		/// Gives the operations or CAM styles selected in a tree the settings of the operation or
		/// style on the clipboard (a style through the styles it inherits from).
		/// </summary>
		public void EditPasteFormat()
		{
			List<object> targets = _TreeItemsInHand();
			List<object> clip = _ClipboardTreeItems();
			if (targets == null || clip == null || clip.Count == 0)
			{
				return;
			}
			CAMTemplate format;
			if (clip[0] is CAMStyle)
			{
				format = ((CAMStyle)clip[0]).Resolve();
			}
			else if (clip[0] is MachineOp)
			{
				format = new CAMTemplate();
				format.CopyMOPToTemplate((MachineOp)clip[0]);
			}
			else
			{
				return;
			}
			UndoBuffer.AddUndoPoint(ElroBex.Util.TextTranslation.Translate("Paste Format"));
			foreach (object o in targets)
			{
				if (o is MachineOp)
				{
					UndoBuffer.Add(o);
					format.ApplyTemplateToMOP((MachineOp)o);
					ActiveView.CADFile.OnModified();
				}
				else if (o is CAMStyle)
				{
					CAMStyle style = (CAMStyle)o;
					string name = style.Name;
					foreach (System.Reflection.PropertyInfo pi in typeof(CAMTemplate).GetProperties())
					{
						if (pi.DeclaringType == typeof(CAMTemplate) && pi.CanRead && pi.CanWrite && pi.Name != "Name")
							pi.SetValue(style, pi.GetValue(format, null), null);
					}
					style.Name = name;
				}
			}
			ObjectProperties.Refresh();
			ActiveView.RefreshView();
		}

		public void EditDelete()
		{
			if (_DeleteTreeItems())
			{
				return;
			}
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

		#region Tree items: operations, parts, libraries
		private const string TreeClipboardFormat = "ElroBex.CAMItems";

		/// <summary>
		/// The operations, parts, libraries, library items and library folders selected in the
		/// tree a context menu was opened on (else in the tree that has the focus); null when
		/// neither holds any, or when layers or entities are selected there too.
		/// </summary>
		private List<object> _TreeItemsInHand()
		{
			CBFileTreeView tree = CBFileTreeView.MenuTree;
			if (tree == null)
			{
				tree = SystemTree.ContainsFocus ? SystemTree : CADFileTree.ContainsFocus ? CADFileTree : null;
			}
			if (tree == null)
			{
				return null;
			}
			List<object> tags = tree.SelectedTags;
			foreach (object o in tags)
			{
				if (!(o is MachineOp || o is CAMPart || o is ElroBex.Library.ICBLibrary || o is ElroBex.Library.ICBLibraryItem
					|| o is ToolLibraryCollection || o is MaterialLibraryCollection || o is MachineLibraryCollection || o is CAMStyleLibraryFolder))
				{
					return null;
				}
			}
			return tags.Count > 0 ? tags : null;
		}

		/// <summary>
		/// Puts the selected operations and parts (as drawing XML), library items and whole
		/// libraries (as their own XML) on the clipboard.
		/// </summary>
		private bool _CopyTreeItems()
		{
			List<object> tags = _TreeItemsInHand();
			if (tags == null)
			{
				return false;
			}
			System.IO.StringWriter text = new System.IO.StringWriter();
			using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(text))
			{
				writer.WriteStartElement("CAMItems");
				foreach (object o in tags)
				{
					if (o is MachineOp || o is CAMPart)
					{
						CBXmlSerializer.Write(writer, "Item", o, typeof(object));
					}
					else if (o is ElroBex.Library.ICBLibraryItem)
					{
						writer.WriteStartElement("LibraryItem");
						((ElroBex.Library.ICBLibraryItem)o).WriteXml(writer);
						writer.WriteEndElement();
					}
					else if (o is ElroBex.Library.ICBLibrary)
					{
						ElroBex.Library.ICBLibrary lib = (ElroBex.Library.ICBLibrary)o;
						writer.WriteStartElement("Library");
						writer.WriteAttributeString("type", lib.GetType().FullName);
						writer.WriteAttributeString("name", lib.Name);
						System.Collections.IEnumerator items = lib.GetDisplayEnumerator();
						while (items.MoveNext())
						{
							((ElroBex.Library.ICBLibraryItem)items.Current).WriteXml(writer);
						}
						writer.WriteEndElement();
					}
				}
				writer.WriteEndElement();
			}
			Clipboard.SetData(TreeClipboardFormat, text.ToString());
			return true;
		}

		/// <summary>
		/// The operations, parts, library items and libraries on the clipboard, as new objects;
		/// null when it holds none.
		/// </summary>
		private List<object> _ClipboardTreeItems()
		{
			string text = Clipboard.GetData(TreeClipboardFormat) as string;
			if (string.IsNullOrEmpty(text))
			{
				return null;
			}
			List<object> result = new List<object>();
			using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(new System.IO.StringReader(text)))
			{
				reader.MoveToContent();
				if (reader.IsEmptyElement)
				{
					return result;
				}
				reader.ReadStartElement("CAMItems");
				reader.MoveToContent();
				while (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (reader.LocalName == "Item")
					{
						result.Add(CBXmlSerializer.Read(reader, typeof(object)));
					}
					else if (reader.LocalName == "LibraryItem")
					{
						reader.ReadStartElement();
						reader.MoveToContent();
						result.Add(_ReadLibraryItem(reader));
						reader.MoveToContent();
						reader.ReadEndElement();
					}
					else
					{
						Type t = typeof(CAMUtils).Assembly.GetType(reader.GetAttribute("type"));
						ElroBex.Library.ICBLibrary lib = (ElroBex.Library.ICBLibrary)Activator.CreateInstance(t, reader.GetAttribute("name") + ".xml");
						bool empty = reader.IsEmptyElement;
						reader.ReadStartElement();
						reader.MoveToContent();
						while (!empty && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							lib.Add(_ReadLibraryItem(reader));
							reader.MoveToContent();
						}
						if (!empty)
						{
							reader.ReadEndElement();
						}
						result.Add(lib);
					}
					reader.MoveToContent();
				}
			}
			return result;
		}

		/// <summary>
		/// A library item read from the element the reader stands on, named by its class.
		/// </summary>
		private static ElroBex.Library.ICBLibraryItem _ReadLibraryItem(System.Xml.XmlReader reader)
		{
			Type t = typeof(CAMUtils).Assembly.GetType("ElroBex.CAM." + reader.LocalName);
			ElroBex.Library.ICBLibraryItem item = (ElroBex.Library.ICBLibraryItem)Activator.CreateInstance(t);
			item.ReadXml(reader);
			return item;
		}

		/// <summary>
		/// True when the library takes items of that kind.
		/// </summary>
		private static bool _Takes(ElroBex.Library.ICBLibrary lib, object item)
		{
			return (lib is ToolLibrary && item is ToolDefinition) || (lib is MaterialLibrary && item is Material)
				|| (lib is MachineLibrary && item is MachineDefinition) || (lib is CAMStyleLibrary && item is CAMStyle);
		}

		/// <summary>
		/// The library folder that holds libraries of that kind.
		/// </summary>
		private static System.Collections.IEnumerable _FolderFor(ElroBex.Library.ICBLibrary lib)
		{
			ElroBexConfig c = ElroBexConfig.Defaults;
			if (lib is ToolLibrary) return c.ToolLibraries;
			if (lib is MaterialLibrary) return c.Materials;
			if (lib is MachineLibrary) return c.MachineDefinitions;
			if (lib is CAMStyleLibrary) return c.CAMStyleFolder;
			return null;
		}

		/// <summary>
		/// Pastes what the clipboard holds where the tree selection says: operations into the
		/// selected part (or beside the selected operation, else into the active part or the
		/// drawing), parts into the drawing, library items into the selected library (or the
		/// library of the selected item), libraries into their folder as new files. Names
		/// already taken get a number.
		/// </summary>
		private bool _PasteTreeItems()
		{
			List<object> targets = _TreeItemsInHand();
			List<object> clip = targets != null ? _ClipboardTreeItems() : null;
			if (clip == null)
			{
				return false;
			}
			CADFile doc = ActiveView.CADFile;
			bool drawing = false;
			foreach (object o in clip)
			{
				if (o is MachineOp || o is CAMPart)
				{
					if (!targets.Exists(t => t is MachineOp || t is CAMPart))
					{
						continue;
					}
					if (!drawing)
					{
						UndoBuffer.AddUndoPoint(ElroBex.Util.TextTranslation.Translate("Paste"));
						drawing = true;
					}
					if (o is CAMPart)
					{
						CAMPart part = (CAMPart)o;
						UndoBuffer.Add(doc.Parts);
						if (doc.Parts.Exists(p => p.Name == part.Name))
						{
							part.Name = CAMUtils.GetUniquePartName(doc, part.Name);
						}
						part.CADFile = doc;
						doc.Parts.Add(part);
						continue;
					}
					MachineOpCollection into = doc.ActivePart != null ? doc.ActivePart.MachineOps : doc.MachineOps;
					foreach (object t in targets)
					{
						if (t is CAMPart)
						{
							into = ((CAMPart)t).MachineOps;
						}
						else if (t is MachineOp && CAMUtils.OwnerOf(doc, (MachineOp)t) != null)
						{
							into = CAMUtils.OwnerOf(doc, (MachineOp)t);
						}
					}
					UndoBuffer.Add(into);
					into.Add((MachineOp)o);
				}
				else if (o is ElroBex.Library.ICBLibraryItem)
				{
					ElroBex.Library.ICBLibraryItem item = (ElroBex.Library.ICBLibraryItem)o;
					foreach (object t in targets)
					{
						ElroBex.Library.ICBLibrary lib = t as ElroBex.Library.ICBLibrary;
						if (lib == null && t is ElroBex.Library.ICBLibraryItem)
						{
							lib = ((ElroBex.Library.ICBLibraryItem)t).Parent as ElroBex.Library.ICBLibrary;
						}
						if (lib != null && _Takes(lib, item))
						{
							item.Name = lib.GetUniqueName(item.Name);
							if (item is ToolDefinition)
							{
								((ToolDefinition)item).Index = ((ToolLibrary)lib).GetUniqueIndex();
							}
							lib.Add(item);
							break;
						}
					}
				}
				else if (o is ElroBex.Library.ICBLibrary)
				{
					ElroBex.Library.ICBLibrary lib = (ElroBex.Library.ICBLibrary)o;
					System.Collections.IEnumerable folder = _FolderFor(lib);
					if (folder == null)
					{
						continue;
					}
					System.Reflection.MethodInfo unique = folder.GetType().GetMethod("GetUniqueName");
					string name = (string)unique.Invoke(folder, new object[] { lib.Name });
					string dir = (string)folder.GetType().GetProperty("Folder").GetValue(folder, null);
					ElroBex.Library.ICBLibrary copy = (ElroBex.Library.ICBLibrary)Activator.CreateInstance(lib.GetType(),
						System.IO.Path.Combine(dir ?? string.Empty, name + ".xml"));
					System.Collections.IEnumerator items = lib.GetDisplayEnumerator();
					List<object> all = new List<object>();
					while (items.MoveNext())
					{
						all.Add(items.Current);
					}
					foreach (object item in all)
					{
						lib.Remove(item);
						copy.Add(item);
					}
					copy.SaveToXml();
					folder.GetType().GetMethod("Add").Invoke(folder, new object[] { copy });
				}
			}
			if (drawing)
			{
				doc.OnModified();
				CADFileTree.RefreshTree();
				ActiveView.RefreshView();
			}
			return true;
		}

		/// <summary>
		/// Deletes the selected operations and parts from the drawing, library items from their
		/// library, and libraries from their folder with their file.
		/// </summary>
		private bool _DeleteTreeItems()
		{
			List<object> tags = _TreeItemsInHand();
			if (tags == null)
			{
				return false;
			}
			List<MachineOp> mops = tags.FindAll(o => o is MachineOp).ConvertAll(o => (MachineOp)o);
			if (mops.Count > 0)
			{
				CAMUtils.DeleteMachineOp(ActiveView, mops);
			}
			foreach (object o in tags)
			{
				if (o is CAMPart)
				{
					CAMUtils.DeletePart(ActiveView, (CAMPart)o);
				}
				else if (o is ElroBex.Library.ICBLibraryItem)
				{
					ElroBex.Library.ICBLibrary lib = ((ElroBex.Library.ICBLibraryItem)o).Parent as ElroBex.Library.ICBLibrary;
					if (lib != null)
					{
						lib.Remove(o);
					}
				}
				else if (o is ElroBex.Library.ICBLibrary)
				{
					ElroBex.Library.ICBLibrary lib = (ElroBex.Library.ICBLibrary)o;
					object folder = lib.Parent;
					if (folder != null)
					{
						folder.GetType().GetMethod("Remove").Invoke(folder, new object[] { lib });
					}
					string file = (string)lib.GetType().GetProperty("FileName").GetValue(lib, null);
					if (!string.IsNullOrEmpty(file) && File.Exists(file))
					{
						File.Delete(file);
					}
				}
			}
			return true;
		}
		#endregion

		#region Draw commands
		/// <summary>
		/// Clicked points make a polyline (Enter or a right click ends it, C closes it); the mode
		/// goes on with the next polyline until Escape.
		/// </summary>
		public void InsertPolyline()
		{
			PolylineEditMode em = new PolylineEditMode(ActiveView);
			em.OnReturnOK += delegate
			{
				if (em.ReturnValue is Polyline)
					CADUtils.AddDrawn(ActiveView, "Polyline", (Polyline)em.ReturnValue);
			};
			ActiveView.SetEditMode(em);
		}

		/// <summary>
		/// The centre, then a point on the circle.
		/// </summary>
		public void InsertCircle()
		{
			CADUtils.StartTwoPoints(ActiveView, TextTranslation.Translate("Circle: pick the centre, then a point on the circle"), delegate (Point3F a, Point3F b)
			{
				double r = Point3F.Distance(a, b);
				if (r > 0.0)
					CADUtils.AddDrawn(ActiveView, "Circle", new Circle(a, r));
			});
		}

		/// <summary>
		/// A new point list on the active layer: each click adds a point, a click on a point drags
		/// it; Enter or a right click ends, Escape drops the points.
		/// </summary>
		public void InsertPoints()
		{
			PointList pl = new PointList();
			CADUtils.AddDrawn(ActiveView, "Points", pl);
			EditMode em = CADUtils.EditEntity(pl);
			em.Prompt = TextTranslation.Translate("Points: click to add points, Enter or right click to end");
			EventHandler dropEmpty = delegate
			{
				if (pl.Points.Count == 0)
				{
					UndoBuffer.RollBack();
					ActiveView.ClearSelections();
					ActiveView.RefreshView();
				}
			};
			em.OnReturnOK += dropEmpty;
			em.OnReturnCancel += dropEmpty;
		}

		/// <summary>
		/// Two opposite corners.
		/// </summary>
		public void InsertRectangle()
		{
			CADUtils.StartTwoPoints(ActiveView, TextTranslation.Translate("Rectangle: pick two opposite corners"), delegate (Point3F a, Point3F b)
			{
				double w = Math.Abs(b.X - a.X), h = Math.Abs(b.Y - a.Y);
				if (w > 0.0 && h > 0.0)
					CADUtils.AddDrawn(ActiveView, "Rectangle", new PolyRectangle(new Point3F(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), a.Z), w, h));
			});
		}

		/// <summary>
		/// The centre, the start point, then the end point; the arc runs counter-clockwise.
		/// </summary>
		public void InsertArc()
		{
			CADUtils.StartTwoPoints(ActiveView, TextTranslation.Translate("Arc: pick the centre, then the start point"), delegate (Point3F c, Point3F a)
			{
				if (Point3F.Distance(c, a) <= 0.0)
					return;
				PointSelectEditMode end = new PointSelectEditMode(ActiveView);
				end.Prompt = TextTranslation.Translate("Arc: pick the end point (counter-clockwise)");
				end.ConstraintPoint = c;
				end.OnReturnOK += delegate
				{
					if (!(end.ReturnValue is Point3F))
						return;
					Point3F b = (Point3F)end.ReturnValue;
					// The end lies on the circle through the start, in the direction of the pick.
					double angle = Math.Atan2(b.Y - c.Y, b.X - c.X);
					double r = Point3F.Distance(c, a);
					Point2F e2 = new Point2F(c.X + r * Math.Cos(angle), c.Y + r * Math.Sin(angle));
					Arc arc = new Arc(c, a, e2, Arc.Direction.CCW);
					arc.Point = new Point3F(c.X, c.Y, c.Z);
					CADUtils.AddDrawn(ActiveView, "Arc", arc);
				};
				ActiveView.SetEditMode(end);
			});
		}

		/// <summary>
		/// The text's lower left corner, then the text itself.
		/// </summary>
		public void InsertText()
		{
			PointSelectEditMode em = new PointSelectEditMode(ActiveView);
			em.Prompt = TextTranslation.Translate("Text: pick the lower left corner of the text");
			em.OnReturnOK += delegate
			{
				if (!(em.ReturnValue is Point3F))
					return;
				object text = ThisApplication.PromptForValue("Text", TextTranslation.Translate("Text"), typeof(string));
				if (text == null || ((string)text).Length == 0)
					return;
				MText t = new MText();
				t.Text = (string)text;
				t.Position = (Point3F)em.ReturnValue;
				CADUtils.AddDrawn(ActiveView, "Text", t);
			};
			ActiveView.SetEditMode(em);
		}
		#endregion

		#region Machining commands
		public void InsertCAM_25DProfile()
		{
			CAMUtils.InsertMachineOp(ActiveView, new MOPProfile());
		}

		public void InsertCAM_Pocket()
		{
			CAMUtils.InsertMachineOp(ActiveView, new MOPPocket());
		}

		public void InsertCAM_Engrave()
		{
			CAMUtils.InsertMachineOp(ActiveView, new MOPEngrave());
		}

		public void InsertCAM_3DSurface()
		{
			CAMUtils.InsertMachineOp(ActiveView, new MOP3DSurface());
		}

		public void InsertCAM_Drill()
		{
			CAMUtils.InsertMachineOp(ActiveView, new MOPDrill());
		}

		public void InsertCAM_BasRelief()
		{
			CAMUtils.InsertMachineOp(ActiveView, new MOPBasRelief());
		}

		/// <summary>
		/// Asks for a G-code file and adds it as an operation.
		/// </summary>
		public void InsertCAM_NCFile()
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = "G-code (*.nc;*.tap;*.ngc;*.gcode;*.txt)|*.nc;*.tap;*.ngc;*.gcode;*.txt|All files (*.*)|*.*";
				if (dlg.ShowDialog() != DialogResult.OK)
					return;
				MOPNCFile mop = new MOPNCFile();
				mop.gcode = new GCodeFile(dlg.FileName);
				CAMUtils.InsertMachineOp(ActiveView, mop);
			}
		}

		/// <summary>
		/// Writes the G-code of every enabled operation of the active drawing.
		/// </summary>
		public void GenerateGCodeOutput()
		{
			CAMUtils.GenerateGCodeOutput(ActiveView);
		}

		/// <summary>
		/// Gives the operations the settings a new operation of their kind gets (the active CAM
		/// style and tool over the built-in values); names, geometry and enabled state stay.
		/// </summary>
		public void ResetToDefaults(List<MachineOp> mops)
		{
			UndoBuffer.AddUndoPoint(ElroBex.Util.TextTranslation.Translate("Reset to defaults"));
			foreach (MachineOp mop in mops)
			{
				UndoBuffer.Add(mop);
				MachineOp fresh = (MachineOp)Activator.CreateInstance(mop.GetType());
				CAMUtils.ApplyActiveDefaults(fresh);
				CAMTemplate defaults = new CAMTemplate();
				defaults.CopyMOPToTemplate(fresh);
				defaults.ApplyTemplateToMOP(mop);
			}
			ActiveView.CADFile.OnModified();
			ObjectProperties.Refresh();
			ActiveView.RefreshView();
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
