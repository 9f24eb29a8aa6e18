/*
 * Shows a ListPropertyItem's standard values as a drop-down list inside a property grid. EditValue
 * caches the editor service and creates one OptionListBox that is reused on later calls. Each call
 * refills and sizes the list, then shows it with DropDownControl, which returns once the drop-down
 * closes. Picking an entry closes it through the SelectedIndexChanged handler, and the selected
 * item replaces the value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using yhOClM4VwT48wwf8rG;
using BGtL3kaSwkutQP0tYM;

namespace DesignEditors 
{
    internal class ItemListEditor : UITypeEditor
    {
        private ListPropertyItem item;

        private OptionListBox listBox;

        /// <summary>
        /// Taken from the first provider that supplies it and kept for later edits and for closing
        /// the drop-down.
        /// </summary>
        private IWindowsFormsEditorService editorService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ItemListEditor(ListPropertyItem item)
        {
            this.item = item;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (this.editorService == null)
            {
                this.editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            }
            // Without the service the value is returned unchanged.
            if (this.editorService != null)
            {
                if (this.listBox == null)
                {
                    this.listBox = new OptionListBox(this.item);
                    // Subscribed only when the list box is created, so the handler is attached
                    // once.
                    this.listBox.SelectedIndexChanged += new EventHandler(this.OnListBoxSelectedIndexChanged);
                }
                object[] list = this.item.GetStandardValues();
                this.listBox.Items.Clear();
                int num = 0;
                Font font = this.listBox.Font;
                using (Graphics graphics = this.listBox.CreateGraphics())
                {
                    foreach (object obj in list)
                    {
                        // Duplicate standard values are added only once.
                        if (!this.listBox.Items.Contains(obj))
                        {
                            string s = this.item.GetDisplayText(obj);
                            // Text width is measured only when the display text is drawn, so the
                            // list is at least as wide as the widest entry.
                            if (!this.item.PaintValueOnly)
                            {
                                float width = graphics.MeasureString(s, font).Width;
                                num = (int)Math.Max((float)num, width);
                            }
                            this.listBox.Items.Add(obj);
                        }
                    }
                }
                if (this.item.PaintValueSupported)
                {
                    // When the item can paint its value, the width grows by a fixed 24.
                    num += 24;
                }
                Rectangle bounds = this.item.Bounds;
                this.listBox.SelectedItem = value;
                // Clamped between one font line plus 2 and 200, e.g. font height 13 with
                // PreferredHeight 400 gives 200, and PreferredHeight 10 gives 15.
                this.listBox.Height = Math.Max(font.Height + 2, Math.Min(200, this.listBox.PreferredHeight));
                // Never narrower than the property's own bounds.
                this.listBox.Width = Math.Max(num, bounds.Width);
                this.editorService.DropDownControl(this.listBox);
                if (this.listBox.SelectedItem != null)
                {
                    // With no selection, the original value is returned.
                    value = this.listBox.SelectedItem;
                }
            }
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnListBoxSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            this.editorService.CloseDropDown();
        }
    }
}
