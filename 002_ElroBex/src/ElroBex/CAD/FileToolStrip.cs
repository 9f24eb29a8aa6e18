using System.Windows.Forms;

namespace ElroBex.CAD
{
	/// <summary>
	/// The main window's File toolbar (ElroBexUI.FileToolBar).
	/// </summary>
	public class FileToolStrip : ToolStrip
	{
	}
}
