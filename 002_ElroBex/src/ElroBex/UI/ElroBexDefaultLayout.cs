namespace ElroBex.UI
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// The main window's layout. On the left the drawing tree and the system tree (one tab
	/// each) above the property grid, split by HSplitter1; VSplitter1 between left and right;
	/// on the right the drawing view above the message log, split by HSplitter2, whose
	/// SplitPosition is the height of the log. The log is ThisApplication's message log.
	/// </summary>
	public class ElroBexDefaultLayout : UserControl
	{
		public Splitter HSplitter1;
		public Splitter HSplitter2;
		public Splitter VSplitter1;

		private Panel _LeftPanel;
		private TabControl _TreeTabs;
		private TabPage _DrawingTreePage;
		private TabPage _SystemTreePage;
		private Panel _PropertiesPanel;
		private Panel _RightPanel;
		private Panel _ViewPanel;
		private TextBox _MessageLog;

		public ElroBexDefaultLayout()
		{
			_DrawingTreePage = new TabPage("Drawing");
			_SystemTreePage = new TabPage("System");

			_TreeTabs = new TabControl();
			_TreeTabs.Dock = DockStyle.Top;
			_TreeTabs.Height = 300;
			_TreeTabs.TabPages.Add(_DrawingTreePage);
			_TreeTabs.TabPages.Add(_SystemTreePage);

			HSplitter1 = new Splitter();
			HSplitter1.Dock = DockStyle.Top;

			_PropertiesPanel = new Panel();
			_PropertiesPanel.Dock = DockStyle.Fill;

			_LeftPanel = new Panel();
			_LeftPanel.Dock = DockStyle.Left;
			_LeftPanel.Width = 250;

			VSplitter1 = new Splitter();
			VSplitter1.Dock = DockStyle.Left;

			_ViewPanel = new Panel();
			_ViewPanel.Dock = DockStyle.Fill;

			HSplitter2 = new Splitter();
			HSplitter2.Dock = DockStyle.Bottom;

			_MessageLog = new TextBox();
			_MessageLog.Name = "MessageLog";
			_MessageLog.Dock = DockStyle.Bottom;
			_MessageLog.Height = 100;
			_MessageLog.Multiline = true;
			_MessageLog.ReadOnly = true;
			_MessageLog.WordWrap = false;
			_MessageLog.ScrollBars = ScrollBars.Both;
			_MessageLog.BackColor = SystemColors.Window;

			_RightPanel = new Panel();
			_RightPanel.Dock = DockStyle.Fill;

			// Docked controls are laid out from the last added to the first.
			_LeftPanel.Controls.Add(_PropertiesPanel);
			_LeftPanel.Controls.Add(HSplitter1);
			_LeftPanel.Controls.Add(_TreeTabs);

			_RightPanel.Controls.Add(_ViewPanel);
			_RightPanel.Controls.Add(HSplitter2);
			_RightPanel.Controls.Add(_MessageLog);

			Controls.Add(_RightPanel);
			Controls.Add(VSplitter1);
			Controls.Add(_LeftPanel);

			ThisApplication.MessageLog = _MessageLog;
		}

		/// <summary>
		/// Puts the parts of the given user interface into the panes.
		/// </summary>
		public ElroBexUI ElroBexUI
		{
			set
			{
				_DrawingTreePage.Controls.Add(_Filled(value.CADFileTree));
				_SystemTreePage.Controls.Add(_Filled(value.SystemTree));
				_PropertiesPanel.Controls.Add(_Filled(value.ObjectProperties));
				_ViewPanel.Controls.Add(_Filled(value.ActiveView));
			}
		}

		private static Control _Filled(Control c)
		{
			c.Dock = DockStyle.Fill;
			return c;
		}
	}
}
