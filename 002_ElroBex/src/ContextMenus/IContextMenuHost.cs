/*
 * Declares a read-only ContextMenuStrip that implementing controls expose to callers.
 */
using System.Windows.Forms;

namespace ContextMenus
{
	internal interface IContextMenuHost
	{
		ContextMenuStrip ContextMenu
		{
			get;
		}
	}
}
