using System.Windows.Forms;

namespace ContextMenus
{
	internal interface IContextMenuHost
	{
		ContextMenuStrip ContextMenu { get; }
	}
}
