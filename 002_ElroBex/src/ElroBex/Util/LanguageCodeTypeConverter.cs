namespace ElroBex.Util
{
	using System;

	/// <summary>
	/// Shows a LanguageCode by the language name in its [Description].
	/// </summary>
	public class LanguageCodeTypeConverter : EnumWithAttributeTranslateTypeConverter
	{
		public LanguageCodeTypeConverter(Type type) : base(type)
		{
		}
	}
}
