namespace ElroBex.UI
{
	using System.Windows.Forms;

	/// <summary>
	/// The main window's layout: on the left the drawing tree, the system tree and the property
	/// grid one above the other (split by HSplitter1 and HSplitter2), and the drawing view on the
	/// right of VSplitter1.
	/// </summary>
	public class ElroBexDefaultLayout : UserControl
	{
		public Splitter HSplitter1;
		public Splitter HSplitter2;
		public Splitter VSplitter1;

		private Panel _LeftPanel;
		private Panel _DrawingTreePanel;
		private Panel _SystemTreePanel;
		private Panel _PropertiesPanel;
		private Panel _ViewPanel;

		public ElroBexDefaultLayout()
		{
			_ViewPanel = new Panel();
			_ViewPanel.Dock = DockStyle.Fill;

			VSplitter1 = new Splitter();
			VSplitter1.Dock = DockStyle.Left;

			_LeftPanel = new Panel();
			_LeftPanel.Dock = DockStyle.Left;
			_LeftPanel.Width = 250;

			_PropertiesPanel = new Panel();
			_PropertiesPanel.Dock = DockStyle.Fill;

			HSplitter2 = new Splitter();
			HSplitter2.Dock = DockStyle.Top;

			_SystemTreePanel = new Panel();
			_SystemTreePanel.Dock = DockStyle.Top;
			_SystemTreePanel.Height = 150;

			HSplitter1 = new Splitter();
			HSplitter1.Dock = DockStyle.Top;

			_DrawingTreePanel = new Panel();
			_DrawingTreePanel.Dock = DockStyle.Top;
			_DrawingTreePanel.Height = 200;

			// Docked controls are laid out from the last added to the first.
			_LeftPanel.Controls.Add(_PropertiesPanel);
			_LeftPanel.Controls.Add(HSplitter2);
			_LeftPanel.Controls.Add(_SystemTreePanel);
			_LeftPanel.Controls.Add(HSplitter1);
			_LeftPanel.Controls.Add(_DrawingTreePanel);

			Controls.Add(_ViewPanel);
			Controls.Add(VSplitter1);
			Controls.Add(_LeftPanel);
		}

		/// <summary>
		/// Puts the parts of the given user interface into the panes.
		/// </summary>
		public ElroBexUI ElroBexUI
		{
			set
			{
				_DrawingTreePanel.Controls.Add(_Filled(value.CADFileTree));
				_SystemTreePanel.Controls.Add(_Filled(value.SystemTree));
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
