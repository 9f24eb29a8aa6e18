using System;
using System.ComponentModel;
using System.Drawing.Design;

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

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			throw new NotImplementedException();
		}
	}
}
