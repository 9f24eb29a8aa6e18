namespace ElroBex.Values
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;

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

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			throw new NotImplementedException();
		}
	}
}
