/*
 * List box that draws and sizes each item itself, with variable item heights. A display-options
 * object decides how each item is painted. If painting is supported, a value swatch is drawn
 * through the options' editor. Text from the options' display method is drawn unless only the
 * swatch is wanted. When both are drawn, the swatch sits to the left of the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElroBex.Geom;
using ElroBex.UI;

namespace OwnerDrawing
{
    class OwnerDrawListBox : System.Windows.Forms.ListBox
    {
        /// <summary>
        /// Read on every draw, so the options decide the swatch layout and whether text appears.
        /// </summary>
        private KMs6Obmi7e5PaiAyydE.ItemDisplayOptions displayOptions;
        public OwnerDrawListBox(KMs6Obmi7e5PaiAyydE.ItemDisplayOptions options)
        {
            this.displayOptions = options;
            this.BorderStyle = BorderStyle.None;
            // Lets the box take any height instead of snapping to whole items.
            this.IntegralHeight = false;
            // Variable mode is required for WinForms to raise OnMeasureItem for each item.
            this.DrawMode = DrawMode.OwnerDrawVariable;
        }

        protected override void OnDrawItem(
            System.Windows.Forms.DrawItemEventArgs e)
        {
            // The background is cleared before the index check, so an out-of-range index such as
            // -1 still repaints its area.
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= this.Items.Count)
            {
                return;
            }
            Object ItemObject = this.Items[e.Index];
            Rectangle TextBounds = e.Bounds;
            if (displayOptions.PaintValueSupported)
            {
                Pen ColorBorderPen = new Pen(this.ForeColor);
                try
                {
                    Rectangle ColorBounds = e.Bounds;
                    // DrawRectangle draws one pixel past the height, so shrinking it keeps the
                    // outline inside the item.
                    ColorBounds.Height -= 1;
                    if (displayOptions.PaintValueOnly)
                    {
                        // In swatch-only mode, bounds at x=0 and width 100 become x=2 and width
                        // 95.
                        ColorBounds.X += 2;
                        ColorBounds.Width -= 5;
                    }
                    else
                    {
                        // With both swatch and text, an item at x=0 and width 100 puts the swatch
                        // at 2 to 22 and the text at 22 with width 78.
                        ColorBounds.Width = 20;
                        ColorBounds.X += 2;
                        TextBounds.X += 22;
                        TextBounds.Width -= 22;
                    }
                    displayOptions.Editor.PaintValue(ItemObject,
                        e.Graphics, ColorBounds);
                    e.Graphics.DrawRectangle(ColorBorderPen, ColorBounds);
                }
                finally
                {
                    ColorBorderPen.Dispose();
                }
            }
            // PaintValueOnly is ignored when painting is unsupported, and the text then fills the
            // whole item.
            if (!displayOptions.PaintValueOnly ||
                !displayOptions.PaintValueSupported)
            {
                // e.ForeColor follows the item state, such as selection, while the swatch border
                // uses the control's own ForeColor.
                Brush TextBrush = new SolidBrush(e.ForeColor);
                StringFormat TextFormat = new StringFormat();
                try
                {
                    e.Graphics.DrawString(
                        displayOptions.GetDisplayText(ItemObject),
                        this.Font, TextBrush, (RectangleF)TextBounds,
                        TextFormat);
                }
                finally
                {
                    TextBrush.Dispose();
                    TextFormat.Dispose();
                }
            }
        }

        protected override void OnMeasureItem(
            System.Windows.Forms.MeasureItemEventArgs e)
        {
            // Adds one pixel to the default height to make room for the swatch outline.
            e.ItemHeight += 1;
        }
    }
}
