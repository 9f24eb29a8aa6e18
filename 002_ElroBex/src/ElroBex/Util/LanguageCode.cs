/*
 * Languages listed by short code, each with a Description label that names the language in
 * English, in the language itself, or both. The values are implicit, so they follow the order of
 * the members.
 */
namespace ElroBex.Util
{
	using System.ComponentModel;

	/// <summary>
	/// Converted by LanguageCodeTypeConverter rather than the converter most other enums here use.
	/// </summary>
	[TypeConverter(typeof(LanguageCodeTypeConverter))]
	public enum LanguageCode
	{
		/// <summary>
		/// Value 0 and the default; it has no Description.
		/// </summary>
		Unspecified = 0,
		[Description("English")]
		en,
		[Description("Afrikaans")]
		af,
		[Description("Albanian Shqiptar")]
		sq,
		[Description("Arabic العربية")]
		ar,
		[Description("Armenian հայերեն")]
		hy,
		[Description("Azerbaijani Azərbaycan")]
		az,
		[Description("Basque Euskal")]
		eu,
		[Description("Belarusian Беларуская")]
		be,
		[Description("Bulgarian български")]
		bg,
		[Description("Catalan Català")]
		ca,
		/// <summary>
		/// Region variants use an underscore where a language code would have a hyphen, because
		/// identifiers cannot contain hyphens.
		/// </summary>
		[Description("Chinese (Simplified) 中國 (簡體)")]
		zh_CN,
		[Description("Chinese (Traditional) 中國(繁體)")]
		zh_TW,
		[Description("Croatian Hrvatski")]
		hr,
		[Description("Czech český")]
		cs,
		[Description("Danish Danske")]
		da,
		[Description("Deutsch")]
		de,
		[Description("Dutch Nederlands")]
		nl,
		[Description("Estonian Eesti")]
		et,
		[Description("Español")]
		es,
		/// <summary>
		/// tl is the ISO 639-1 code for Tagalog, here labelled Filipino.
		/// </summary>
		[Description("Filipino")]
		tl,
		[Description("Finnish")]
		fi,
		[Description("Français")]
		fr,
		[Description("Galician Galego")]
		gl,
		[Description("Georgian საქართველოს")]
		ka,
		[Description("Greek ελληνικά")]
		el,
		[Description("Haitian Creole kreyòl ayisyen")]
		ht,
		/// <summary>
		/// iw is an older ISO 639 code for Hebrew; the current code is he.
		/// </summary>
		[Description("Hebrew האיטי עברית")]
		iw,
		[Description("Hindi हिन्दी")]
		hi,
		[Description("Hungarian Magyar")]
		hu,
		/// <summary>
		/// Prefixed with an underscore because is is a C# keyword.
		/// </summary>
		[Description("Icelandic Íslenska")]
		_is,
		[Description("Indonesian Bahasa Indonesia")]
		id,
		[Description("Irish na hÉireann")]
		ga,
		[Description("Italiano")]
		it,
		[Description("Japanese 日本")]
		ja,
		[Description("Korean 한국의")]
		ko,
		[Description("Latin")]
		la,
		[Description("Latvian Latvijas")]
		lv,
		[Description("Lithuanian Lietuvos")]
		lt,
		[Description("Macedonian македонски")]
		mk,
		[Description("Malay Melayu")]
		ms,
		[Description("Maltese Malti")]
		mt,
		[Description("Norwegian Norske")]
		no,
		[Description("Persian فارسی")]
		fa,
		[Description("Polish Polski")]
		pl,
		[Description("Portuguese Português")]
		pt,
		[Description("Romanian Român")]
		ro,
		[Description("Russian русский")]
		ru,
		[Description("Serbian српски")]
		sr,
		[Description("Slovak slovenčina")]
		sk,
		[Description("Slovenian slovinský")]
		sl,
		[Description("Swahili")]
		sw,
		[Description("Swedish Svenska")]
		sv,
		[Description("Thai ไทย")]
		th,
		[Description("Turkish Türk")]
		tr,
		[Description("Ukrainian Український")]
		uk,
		[Description("Urdu اردو")]
		ur,
		[Description("Vietnamese Việt")]
		vi,
		[Description("Welsh Cymraeg")]
		cy,
		[Description("Yiddish ייִדיש")]
		yi,
		/// <summary>
		/// Like zh_CN, this is a language plus region code; Portuguese without a region is pt.
		/// </summary>
		[Description("Português brasileiro")]
		pt_BR,
	}
}
