/*
 * Adapts a WinForms RichTextBox to the find-text control interface by passing text, selected text,
 * selection start, focus and selection calls straight to the wrapped box, so a find feature can
 * search and highlight in it.
 */
using System.Windows.Forms;

namespace App.FindText
{
	class RichTextFindControl : ElroBex.UI.IFindTextControl
	{
		public RichTextBox TextBox;

		public RichTextFindControl (RichTextBox textBox)
		{
			TextBox = textBox;
		}

		public string SelectedText {
			get => TextBox.SelectedText;
			set => TextBox.SelectedText = value;
		}

		public int SelectionStart {
			get => TextBox.SelectionStart;
			set => TextBox.SelectionStart = value;
		}

		public string Text {
			get => TextBox.Text;
			set => TextBox.Text = value;
		}

		public bool Focus () => TextBox.Focus ();

		public void Select (int start, int length) => TextBox.Select (start, length);
	}
}
