namespace ElroBex.UI
{
	using System.ComponentModel;
	using ElroBex.CAD;
	using ElroBex.Geom;
	using ElroBex.Util;

	/// <summary>
	/// Dot is zero and is the default marker.
	/// </summary>
	public enum Display3DIcons
	{
		Dot = 0,
		Triangle,
		Square,
		Circle,
		Cross,
	}

	/// <summary>
	/// Zero selects the orthographic view by default.
	/// </summary>
	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum ProjectionModes
	{
		Orthographic = 0,
		Perspective = 1,
	}
}
