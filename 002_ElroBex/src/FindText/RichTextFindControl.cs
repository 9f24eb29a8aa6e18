/*
 * Adapts a WinForms RichTextBox to the find-text control interface by forwarding text, selection,
 * focus and select calls straight to the wrapped editor.
 */
namespace FindText
{
	internal class RichTextFindControl : ElroBex.UI.IFindTextControl
	{
		public RichTextFindControl(System.Windows.Forms.RichTextBox richTextBox)
		{
			this.editor = richTextBox;
		}

		public string SelectedText
		{
			get
			{
				return this.editor.SelectedText;
			}
			set
			{
				this.editor.SelectedText = value;
			}
		}

		public int SelectionStart
		{
			get
			{
				return this.editor.SelectionStart;
			}
			set
			{
				this.editor.SelectionStart = value;
			}
		}

		public string Text
		{
			get
			{
				return this.editor.Text;
			}
			set
			{
				this.editor.Text = value;
			}
		}

		public bool Focus()
		{
			return this.editor.Focus();
		}

		public void Select(int start, int length)
		{
			this.editor.Select(start, length);
		}

		/// <summary>
		/// Set only by the constructor, and every member uses it, so a null box fails on first use.
		/// </summary>
		public System.Windows.Forms.RichTextBox editor;
	}
}
