/*
 * Contract for any object that exposes a Windows Forms context menu.
 */
using System.Windows.Forms;

namespace ContextMenuHosts
{
	internal interface IContextMenuHost
	{
		ContextMenuStrip ContextMenu
		{
			get;
		}
	}
}
