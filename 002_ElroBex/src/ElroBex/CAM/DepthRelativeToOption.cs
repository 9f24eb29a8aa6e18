namespace ElroBex.CAM
{
	using System.ComponentModel;

	/// <summary>
	/// What the stock surface and target depth of an operation are measured from.
	/// </summary>
	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum DepthRelativeToOption
	{
		Absolute = 0,
	}
}
