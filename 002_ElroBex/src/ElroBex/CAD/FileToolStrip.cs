using System;
using System.Windows.Forms;
using ElroBex.UI;
using ElroBex.Util;

namespace ElroBex.CAD
{
	/// <summary>
	/// The main window's File toolbar (ElroBexUI.FileToolBar): New, Open and Save, as in the
	/// File menu.
	/// </summary>
	public class FileToolStrip : ToolStrip
	{
		public FileToolStrip ()
			: base ()
		{
			this.Items.Add (TextTranslation.Translate ("New"), null, New_Click);
			this.Items.Add (TextTranslation.Translate ("Open"), null, Open_Click);
			this.Items.Add (TextTranslation.Translate ("Save"), null, Save_Click);
		}

		private void New_Click (object sender, EventArgs e)
		{
			ElroBexUI.MainUI.NewFile ();
		}

		private void Open_Click (object sender, EventArgs e)
		{
			ElroBexUI.MainUI.OpenFile ();
		}

		private void Save_Click (object sender, EventArgs e)
		{
			ElroBexUI.MainUI.SaveFile ();
		}
	}
}
