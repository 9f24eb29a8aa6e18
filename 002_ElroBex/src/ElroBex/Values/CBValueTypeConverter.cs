namespace ElroBex.Values
{
	using System;
	using System.ComponentModel;
	using System.Globalization;

	/// <summary>
	/// Shows a CBValue in the property grid by its display text; text typed in is parsed into a
	/// copy of the value the grid item holds, in the Value state.
	/// </summary>
	public class CBValueTypeConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is ICBValue)
				return ((ICBValue)value).ToDisplayString();
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string && context != null && context.PropertyDescriptor != null && context.Instance != null)
			{
				ICBValue current = context.PropertyDescriptor.GetValue(context.Instance) as ICBValue;
				if (current != null)
				{
					ICBValue result = current.Clone();
					result.Parse((string)value);
					return result;
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
}
