using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ElroBex.CAM
{
	/// <summary>
	/// Drop-down editor of a stepover feedrate: pick an option or type a feedrate.
	/// </summary>
	public class CBValue_StepoverFeedratePropertyEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Drops down the feedrate above the list of options. An option picked from the list is
		/// taken at once (Value with the feedrate shown); a feedrate typed in (ended with Enter or
		/// by leaving the drop-down) gives Option Value. The result is a new object, so the setting
		/// another operation shares is not changed; Escape or no change returns the old value.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (service == null)
				return value;
			CBValue_StepoverFeedrate old = value as CBValue_StepoverFeedrate ?? CBValue_StepoverFeedrate.DefaultFeedrate;
			string text = old.Feedrate.ToString(CultureInfo.CurrentCulture);

			TextBox textBox = new TextBox();
			textBox.Text = text;
			ListBox listBox = new ListBox();
			listBox.FormattingEnabled = true;
			listBox.Format += delegate(object s, ListControlConvertEventArgs e) { e.Value = TypeDescriptor.GetConverter(typeof(StepoverFeedrateOptions)).ConvertToString(e.ListItem); };
			foreach (StepoverFeedrateOptions option in Enum.GetValues(typeof(StepoverFeedrateOptions)))
				listBox.Items.Add(option);
			if (!ElroBex.Values.CBValuePropertyEditor.DropDown(service, textBox, listBox))
				return value;
			CBValue_StepoverFeedrate result = new CBValue_StepoverFeedrate(old);
			if (listBox.SelectedItem != null)
			{
				result.Option = (StepoverFeedrateOptions)listBox.SelectedItem;
			}
			else if (textBox.Text != text)
			{
				result.Option = StepoverFeedrateOptions.Value;
			}
			else
			{
				return value;
			}
			if (result.Option == StepoverFeedrateOptions.Value)
				result.Feedrate = double.Parse(textBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture);
			return result;
		}
	}
}
