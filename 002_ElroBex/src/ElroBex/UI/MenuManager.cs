namespace ElroBex.UI
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// The main menu bar of the program window. Plug-ins add their items to mnuTools and
	/// mnuPlugins at start, so both exist even while empty.
	/// </summary>
	public class MenuManager
	{
		public MenuStrip mnuMain;
		public ToolStripMenuItem mnuTools;
		public ToolStripMenuItem mnuPlugins;
		public ToolStripMenuItem mnuHelp;

		public MenuManager()
		{
			mnuTools = new ToolStripMenuItem();
			mnuTools.Name = "mnuTools";
			mnuTools.Text = "&Tools";

			mnuPlugins = new ToolStripMenuItem();
			mnuPlugins.Name = "mnuPlugins";
			mnuPlugins.Text = "&Plugins";

			mnuHelp = new ToolStripMenuItem();
			mnuHelp.Name = "mnuHelp";
			mnuHelp.Text = "&Help";

			mnuMain = new MenuStrip();
			mnuMain.Name = "mnuMain";
			mnuMain.Items.AddRange(new ToolStripItem[] { mnuTools, mnuPlugins, mnuHelp });
		}

		/// <summary>
		/// Sets the check marks of the menu's option items from the settings and the active
		/// drawing.
		/// </summary>
		public void RefreshCheckedMenus()
		{
			throw new NotImplementedException();
		}
	}
}
