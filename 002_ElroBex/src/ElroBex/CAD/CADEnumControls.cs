/*
 * Declares the option enums for region fills, hatching, text alignment and Gerber parameter codes.
 * Several carry Description texts, which the attached type converter uses for display.
 */
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ElroBex.CAD
{
	/// <summary>
	/// The Description strings, not the member names, are the text shown for each choice.
	/// </summary>
	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum RegionFillStyles : int
	{
		[Description("Inside + Outside Offsets")]InsideOutsideOffsets,
		[Description("Outside Offsets")]OutsideOffsets,
		[Description("Inside Offsets")]InsideOffsets,
		[Description("Horizontal Hatch")]HorizontalHatch,
		[Description("Vertical Hatch")]VerticalHatch,
	}

	/// <summary>
	/// Two-letter parameter codes as they appear in RS-274X Gerber files; the member name is the
	/// literal code.
	/// </summary>
	public enum Gerber_Directive_Code
	{
		AS,FS,MI,MO,OF,SF
	}

	public enum Gerber_ImageParameter_Code
	{
		IJ,IN,IO,IP,IR,PF
	}

	public enum Gerber_LayerParameter_Code
	{
		KO,LN,LP,SR,
	}

	public enum Gerber_LayerPolarity_Code
	{
		Clear,Dark
	}

	public enum HatchDirections : int
	{
		/// <summary>
		/// Explicit values fix the stored integer, so reordering members would not change saved
		/// data.
		/// </summary>
		Horizontal=0,
		Vertical=1
	}

	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum TextAlignmentH : byte
	{
		[Description("Left")]
		left,
		[Description("Center")]
		center,
		[Description("Right")]
		right
	}

	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum TextAlignmentV : byte
	{
		[Description("Top")]
		top,
		[Description("Center")]
		center,
		[Description("Bottom")]
		bottom
	}
}
