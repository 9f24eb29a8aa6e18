namespace ElroBex.UI
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using ElroBex.CAD;
	using ElroBex.CAM;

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
			Menus = new MenuManager();
			ViewContextMenus = new MenuManagerViewContext(ActiveView);
		}

		#region Start and close
		/// <summary>
		/// Loads the plug-in assemblies and calls the InitPlugin(ElroBexUI) of each plug-in class.
		/// </summary>
		public void InitPlugins()
		{
			throw new NotImplementedException();
		}

		public void CheckTranslations()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Runs on its own thread.
		/// </summary>
		public void CheckForNewVersion()
		{
			throw new NotImplementedException();
		}

		public void SaveConfigSettings()
		{
			throw new NotImplementedException();
		}

		public void OnAppClose()
		{
			throw new NotImplementedException();
		}

		public void OpenFile(string path)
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
