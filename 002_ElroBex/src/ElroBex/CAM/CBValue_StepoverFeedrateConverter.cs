using System;
using System.ComponentModel;
using System.Globalization;

namespace ElroBex.CAM
{
	/// <summary>
	/// Text form of a stepover feedrate: "Default", a number (Option Value) or an option name.
	/// </summary>
	public class CBValue_StepoverFeedrateConverter : ExpandableObjectConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (!(value is string))
				return base.ConvertFrom(context, culture, value);

			string s = ((string)value).Trim();
			if (string.Equals(s, "Default", StringComparison.OrdinalIgnoreCase))
				return CBValue_StepoverFeedrate.DefaultFeedrate;

			CBValue_StepoverFeedrate result = new CBValue_StepoverFeedrate();
			double feedrate;
			if (double.TryParse(s, NumberStyles.Float, culture ?? CultureInfo.CurrentCulture, out feedrate))
			{
				result.Option = StepoverFeedrateOptions.Value;
				result.Feedrate = feedrate;
			}
			else
			{
				result.Option = (StepoverFeedrateOptions)TypeDescriptor.GetConverter(typeof(StepoverFeedrateOptions)).ConvertFromString(context, culture, s);
			}
			return result;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is CBValue_StepoverFeedrate)
			{
				CBValue_StepoverFeedrate sf = (CBValue_StepoverFeedrate)value;
				if (sf.Option == StepoverFeedrateOptions.Value)
					return sf.Feedrate.ToString(culture ?? CultureInfo.CurrentCulture);
				return TypeDescriptor.GetConverter(typeof(StepoverFeedrateOptions)).ConvertToString(context, culture, sf.Option);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
