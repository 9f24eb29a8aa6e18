/*
 * Exposes the Windows Forms context menu an object supplies.
 */
namespace ContextMenuProvider
{
	interface IContextMenuProvider
	{
		System.Windows.Forms.ContextMenuStrip ContextMenu { get; }
	}
}
