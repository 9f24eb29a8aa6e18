namespace ElroBex.CAM
{
	using System.ComponentModel;

	/// <summary>
	/// The point the G-code coordinates are measured from; GCodeOriginOffSet is added to it.
	/// </summary>
	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum GCodeOriginOption
	{
		[Description("Drawing Origin")]
		DrawingOrigin = 0,
	}
}
