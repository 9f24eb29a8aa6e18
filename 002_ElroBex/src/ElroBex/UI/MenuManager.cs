namespace ElroBex.UI
{
	using System;
	using System.Windows.Forms;


	/// <summary>
	/// The main menu bar of the program window: File, Tools, Plugins and Help. Plug-ins add
	/// their items to mnuTools and mnuPlugins at start, so both exist even while empty; the
	/// main window adds Help > About.
	/// </summary>
	public class MenuManager
	{
		public MenuStrip mnuMain;
		public ToolStripMenuItem mnuFile;
		public ToolStripMenuItem mnuFileNew;
		public ToolStripMenuItem mnuFileOpen;
		public ToolStripMenuItem mnuFileSave;
		public ToolStripMenuItem mnuFileSaveAs;
		public ToolStripMenuItem mnuFilePrintPreview;
		public ToolStripMenuItem mnuFileExit;
		public ToolStripMenuItem mnuTools;
		public ToolStripMenuItem mnuToolsScripts;
		public ToolStripMenuItem mnuPlugins;
		public ToolStripMenuItem mnuHelp;

		public MenuManager()
		{
			mnuFileNew = _Item("mnuFileNew", "&New", mnuFileNew_Click);
			mnuFileOpen = _Item("mnuFileOpen", "&Open...", mnuFileOpen_Click);
			mnuFileSave = _Item("mnuFileSave", "&Save", mnuFileSave_Click);
			mnuFileSaveAs = _Item("mnuFileSaveAs", "Save &As...", mnuFileSaveAs_Click);
			mnuFilePrintPreview = _Item("mnuFilePrintPreview", "Print Pre&view", mnuFilePrintPreview_Click);
			mnuFileExit = _Item("mnuFileExit", "E&xit", mnuFileExit_Click);

			mnuFile = _Item("mnuFile", "&File", null);
			mnuFile.DropDownItems.AddRange(new ToolStripItem[] {
				mnuFileNew, mnuFileOpen, mnuFileSave, mnuFileSaveAs,
				new ToolStripSeparator(), mnuFilePrintPreview,
				new ToolStripSeparator(), mnuFileExit });

			mnuToolsScripts = _Item("mnuToolsScripts", "&Scripts", mnuToolsScripts_Click);

			mnuTools = _Item("mnuTools", "&Tools", null);
			mnuTools.DropDownItems.Add(mnuToolsScripts);

			mnuPlugins = _Item("mnuPlugins", "&Plugins", null);

			mnuHelp = _Item("mnuHelp", "&Help", null);

			mnuMain = new MenuStrip();
			mnuMain.Name = "mnuMain";
			mnuMain.Items.AddRange(new ToolStripItem[] { mnuFile, mnuTools, mnuPlugins, mnuHelp });
		}

		/// <summary>
		/// Sets the check marks of the menu's option items from the settings and the active
		/// drawing. The main menu has no option items (the view's options are in its context
		/// menu), so there is nothing to set.
		/// </summary>
		public void RefreshCheckedMenus()
		{
		}

		private static ToolStripMenuItem _Item(string name, string text, EventHandler click)
		{
			ToolStripMenuItem item = new ToolStripMenuItem();
			item.Name = name;
			item.Text = text;
			if (click != null)
				item.Click += click;
			return item;
		}

		#region File
		private void mnuFileNew_Click(object sender, EventArgs e)
		{
			ElroBexUI.MainUI.NewFile();
		}

		private void mnuFileOpen_Click(object sender, EventArgs e)
		{
			ElroBexUI.MainUI.OpenFile();
		}

		private void mnuFileSave_Click(object sender, EventArgs e)
		{
			ElroBexUI.MainUI.SaveFile();
		}

		private void mnuFileSaveAs_Click(object sender, EventArgs e)
		{
			ElroBexUI.MainUI.SaveFileAs();
		}

		private void mnuFilePrintPreview_Click(object sender, EventArgs e)
		{
			ElroBexUI.MainUI.PrintPreview();
		}

		/// <summary>
		/// Closes the main window, which asks about unsaved work first.
		/// </summary>
		private void mnuFileExit_Click(object sender, EventArgs e)
		{
			ThisApplication.TopWindow.Close();
		}
		#endregion

		#region Tools
		/// <summary>
		/// Opens the scripts window, or brings it to the front when it is open.
		/// </summary>
		private void mnuToolsScripts_Click(object sender, EventArgs e)
		{
			ElroBexUI ui = ElroBexUI.MainUI;
			if (ui.Scripts == null || ui.Scripts.IsDisposed)
			{
				ui.Scripts = new Scripts();
				ui.Scripts.FormClosed += delegate { ui.Scripts = null; };
			}
			ui.Scripts.Show();
			ui.Scripts.Activate();
		}
		#endregion
	}
}
