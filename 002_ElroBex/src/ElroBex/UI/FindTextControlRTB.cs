/*
 * Adapts a WinForms RichTextBox to IFindTextControl by forwarding each text, selection and focus
 * member directly to the wrapped box.
 */
using System.Windows.Forms;

namespace ElroBex.UI
{
    // Find Text Control for RichTextBox control usage
    internal class FindTextControlRTB : IFindTextControl
    {
        /// <summary>
        /// Every member reads this field at call time, so reassigning it redirects all later calls
        /// to the new box.
        /// </summary>
        public RichTextBox rtb;

        public FindTextControlRTB(RichTextBox textbox)
        {
            rtb = textbox;
        }

        public string SelectedText
        {
            get => rtb.SelectedText;
            // Assigning replaces the box's current selection with the given text.
            set => rtb.SelectedText = value;
        }

        public int SelectionStart
        {
            get => rtb.SelectionStart;
            set => rtb.SelectionStart = value;
        }

        public string Text
        {
            get => rtb.Text;
            set => rtb.Text = value;
        }

        public bool Focus()
        {
            return rtb.Focus();
        }

        public void Select(int start, int length)
        {
            rtb.Select(start, length);
        }
    }
}
