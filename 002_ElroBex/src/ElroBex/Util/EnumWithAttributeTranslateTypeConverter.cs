namespace ElroBex.Util
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Reflection;

	/// <summary>
	/// Shows each enum member by the translated text of its [Description], or by its name when it
	/// has none, and reads either form back.
	/// </summary>
	public class EnumWithAttributeTranslateTypeConverter : EnumConverter
	{
		public EnumWithAttributeTranslateTypeConverter(Type type) : base(type)
		{
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value != null && value.GetType() == EnumType)
			{
				FieldInfo field = EnumType.GetField(Enum.GetName(EnumType, value));
				if (field != null)
					return GetText(field);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text != null)
			{
				foreach (FieldInfo field in EnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					if (GetText(field) == text)
						return field.GetValue(null);
				}
			}
			return base.ConvertFrom(context, culture, value);
		}

		private static string GetText(FieldInfo field)
		{
			DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
			if (description == null)
				return field.Name;
			return TextTranslation.Translate(description.Description);
		}
	}
}
