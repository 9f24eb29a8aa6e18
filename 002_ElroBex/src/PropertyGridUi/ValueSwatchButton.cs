/*
 * A button that paints a ListPropertyItem's value. It fills with the item's back color, lets the
 * item's editor draw the value, then outlines the client area.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using yhOClM4VwT48wwf8rG;

namespace PropertyGridUi 
{
    internal class ValueSwatchButton : Button
    {
        private ListPropertyItem item;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValueSwatchButton(ListPropertyItem item)
        {
            this.item = item;
            this.Cursor = Cursors.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            var clientRectangle = ClientRectangle;
            var brush = new SolidBrush(item.BackColor);
            e.Graphics.FillRectangle(brush, clientRectangle);
            brush.Dispose();
            item.Editor.PaintValue(item.Value, e.Graphics, clientRectangle);
            // Width and height minus one keep the outline's right and bottom edges inside the
            // client area.
            e.Graphics.DrawRectangle(
                SystemPens.WindowText, 
                clientRectangle.X, 
                clientRectangle.Y, 
                clientRectangle.Width - 1, 
                clientRectangle.Height - 1);
        }
    }
}
