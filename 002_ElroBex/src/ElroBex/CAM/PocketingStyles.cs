namespace ElroBex.CAM
{
	using System.ComponentModel;

	/// <summary>
	/// The toolpath pattern used to clear a pocket.
	/// </summary>
	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum PocketingStyles
	{
		Offsets = 0,
	}
}
