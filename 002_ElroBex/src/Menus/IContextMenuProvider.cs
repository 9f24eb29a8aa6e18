/*
 * Lets types in this assembly expose a Windows Forms context menu through one read-only property.
 */
using System.Windows.Forms;

namespace Menus
{
    internal interface IContextMenuProvider
    {
        ContextMenuStrip ContextMenu { get; }
    }
}
