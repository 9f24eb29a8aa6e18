/*
 * Contract for any type that exposes a read-only WinForms context menu strip.
 */
namespace ContextMenus
{
    interface IContextMenuProvider
    {
        System.Windows.Forms.ContextMenuStrip ContextMenu { get; }
    }
}
