using System;
using System.ComponentModel;
using System.Drawing.Design;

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

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			throw new NotImplementedException();
		}
	}
}
