namespace ElroBex.Values
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	/// <summary>
	/// Drop-down editor of a CBValue in the property grid: its state (Default, Auto, Value) and
	/// its value.
	/// </summary>
	public class CBValuePropertyEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Drops down the value's text above a list of the states. A state picked from the list
		/// is taken at once; text typed in (ended with Enter or by leaving the drop-down) becomes
		/// the value in the Value state. The result is a changed copy, so the grid sees a new
		/// value and the old one stays for undo; Escape or no change returns the old value.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			ICBValue cbvalue = value as ICBValue;
			IWindowsFormsEditorService service = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (cbvalue == null || service == null)
				return value;
			// The value in use is worked out first: Value starts from it.
			if (context != null && context.Instance is ICBValueHost)
				((ICBValueHost)context.Instance).EvaluateCBValue(context.PropertyDescriptor.Name);

			// Only a value type with a text form can be typed in; others are edited by expanding
			// the row.
			TypeConverter converter = TypeDescriptor.GetConverter(cbvalue.ValueType);
			bool typed = converter.CanConvertFrom(typeof(string));
			string text = cbvalue.ToDisplayString();

			TextBox textBox = new TextBox();
			textBox.Text = text;
			textBox.ReadOnly = !typed;
			ListBox listBox = new ListBox();
			listBox.Items.Add(CBValueStates.Default);
			listBox.Items.Add(CBValueStates.Auto);
			listBox.Items.Add(CBValueStates.Value);
			if (!DropDown(service, textBox, listBox))
				return value;
			ICBValue result = cbvalue.Clone();
			if (listBox.SelectedItem != null)
			{
				CBValueStates state = (CBValueStates)listBox.SelectedItem;
				// Value keeps the value in force (or the text typed), so a default turned into a
				// setting starts from what it was; Default drops the cache as the Default menu
				// item does.
				if (state == CBValueStates.Value && typed && (cbvalue.IsValue || cbvalue.IsCacheSet || textBox.Text != text))
					result.Parse(textBox.Text);
				else
					result.SetState(state);
				if (state == CBValueStates.Default)
					result.ClearCache();
			}
			else if (typed && textBox.Text != text)
			{
				result.Parse(textBox.Text);
			}
			else
			{
				return value;
			}
			return result;
		}

		/// <summary>
		/// Drops down the text box above the list. Picking from the list, Enter or Escape in the
		/// text closes it; false when Escape did.
		/// </summary>
		public static bool DropDown(IWindowsFormsEditorService service, TextBox textBox, ListBox listBox)
		{
			bool cancelled = false;
			Panel panel = new Panel();
			textBox.Dock = DockStyle.Top;
			listBox.Dock = DockStyle.Fill;
			listBox.IntegralHeight = false;
			listBox.Height = listBox.ItemHeight * listBox.Items.Count + 4;
			panel.Controls.Add(listBox);
			panel.Controls.Add(textBox);
			panel.Height = textBox.PreferredHeight + listBox.Height;
			listBox.SelectedIndexChanged += delegate { service.CloseDropDown(); };
			textBox.KeyDown += delegate(object s, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Escape)
					cancelled = true;
				if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
					service.CloseDropDown();
			};
			service.DropDownControl(panel);
			return !cancelled;
		}
	}
}
