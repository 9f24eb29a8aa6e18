using System.Windows.Forms;

namespace ElroBex.CAD
{
	/// <summary>
	/// The main window's Entity (draw) toolbar.
	/// </summary>
	public class EntityToolStrip : ToolStrip
	{
	}
}
