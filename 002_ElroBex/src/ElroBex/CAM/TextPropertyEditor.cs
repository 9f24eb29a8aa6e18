using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using ElroBex.Util;

namespace ElroBex.CAM
{
	/// <summary>
	/// Multi-line text editor of a string property (scripts, headers).
	/// </summary>
	public class TextPropertyEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Opens a modal dialog with the text; OK returns the edited text, anything else the old
		/// value.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			using (Form form = new Form())
			{
				form.Text = context != null && context.PropertyDescriptor != null ? context.PropertyDescriptor.DisplayName : TextTranslation.Resource("Text");
				form.Width = 520;
				form.Height = 400;
				form.StartPosition = FormStartPosition.CenterParent;
				form.ShowInTaskbar = false;
				// Enter and Tab belong to the text, so OK is a click and Cancel is Escape.
				TextBox text = new TextBox();
				text.Multiline = true;
				text.AcceptsReturn = true;
				text.AcceptsTab = true;
				text.WordWrap = false;
				text.ScrollBars = ScrollBars.Both;
				text.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9f);
				text.Dock = DockStyle.Fill;
				text.Text = value as string ?? string.Empty;
				form.Controls.Add(text);
				ElroBex.UI.PolylineItemUI.AddOKCancel(form);
				if (form.ShowDialog() != DialogResult.OK)
					return value;
				return text.Text;
			}
		}
	}
}
