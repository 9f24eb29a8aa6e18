namespace ElroBex.UI
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// One row of the XPropertyGrid. With several objects selected, Value holds one entry per
	/// object (an object[]) and FirstValue the first of them.
	/// </summary>
	public class XPropertyGridItem
	{
		public string Name;
		public PropertyDescriptor PropertyDescriptor;
		public Type PropertyType;
		public object Value;

		public XPropertyGridItem(string name)
		{
			this.Name = name;
		}

		public object FirstValue
		{
			get
			{
				object[] values = Value as object[];
				if (values == null)
					return Value;
				return values.Length > 0 ? values[0] : null;
			}
		}
	}
}
