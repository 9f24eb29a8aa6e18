/*
 * Option enums for machining operations, nesting, toolpath display and tools, plus one internal
 * interface for building tab patterns; none of them has any behaviour. Most enums carry a
 * TypeConverter attribute, and some members carry a Description label with spaces. Values are
 * implicit unless written out, so inserting a member renumbers every member after it.
 */
namespace ElroBex.CAM
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;

	using ElroBex.CAD;
	using ElroBex.Geom;
	using ElroBex.Util;
	using ElroBex.Values;

	/// <summary>
	/// The values are explicit and start at 0, so a zero-initialised field reads as None.
	/// </summary>
	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum LeadInTypeOptions
	{
		None = 0,
		Spiral = 1,
		Tangent = 2,
	}

	/// <summary>
	/// Unknown comes first and has value 0, so an unset status reads as Unknown, not OK.
	/// </summary>
	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum MachineOpStatus
	{
		Unknown,
		OK,
		Errors,
		Warnings,
	}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum MillingDirectionOptions
	{
		Conventional = 0,
		Climb=1,
		Mixed=2,
	}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum NestingGCodeOrder
	{
		Auto,
		[Description("Nest Each MOP")] NestEachMOP,
		[Description("All MOPs Per Copy")] AllMOPsPerCopy
	}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum NestingGridOrder
	{
		/// <summary>
		/// There is one member for each ordered pair of a horizontal and a vertical direction,
		/// eight in all.
		/// </summary>
		[Description("Right Up")]RightUp,
		[Description("Right Down")]RightDown,
		[Description("Left Up")]LeftUp,
		[Description("Left Down")]LeftDown,
		[Description("Up Right")]UpRight,
		[Description("Up Left")]UpLeft,
		[Description("Down Right")]DownRight,
		[Description("Down Left")]DownLeft,
	}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum NestingMethod {
		None,
		Grid,
		[Description("Iso Grid")]
		IsoGrid,
		Manual,
		[Description("Point List")]
		PointList,
	}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum OptimisationModes : int {
		/// <summary>
		/// The values are explicit ints with None at -1, so zero, the default of the type, is
		/// Standard rather than None.
		/// </summary>
		None=-1,
		[Description("Legacy (0.9.7)")]
		Standard=0,
		[Description("New (0.9.8)")]
		Experimental=1
	}


/// <summary>
/// This enum has no TypeConverter, unlike most enums in this file; its ten members take implicit
/// values 0 to 9 in order.
/// </summary>
public enum PPTokenType
{
    Literal,
    Whitespace,
    NewLine,
    Macro,
    RegisterMacro,
    GCodeMacro,
    GCode,
    MCode,
    Comment,
    Script
}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum Profile3DMethods
	{
		Horizontal,

		Vertical,

		[Description("Waterline Rough")]
		WaterlineRough,

		[Description("Waterline Finish")]
		WaterlineFinish,
	}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum RebuildToolpathOptions
	{
		Always,
		Prompt,
		[Description("If Needed")]
		IfNeeded
	}

	public enum RotaryAxisOptions
	{
		A = 0,
		B = 1
	}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum RoughingFinishingOptions
	{
		Roughing = 0,
		Finishing = 1,
	}

	public enum ScanDirection
	{
		Horizontal = 0,
		Vertical,
	}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum SideProfileMethod
	{
		None = 0,
		Slope,
		[Description("Convex Radius")]
		ConvexRadius,
		[Description("Concave Radius")]
		ConcaveRadius,
	}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum SpindleDirectionOptions
	{
		/// <summary>
		/// The values are signed: -1 and 1 are the two turning directions, and Off at 0 is the
		/// default.
		/// </summary>
		CW=-1,
		Off=0,
		CCW=1
	}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum StepoverFeedrateOptions
	{
		/// <summary>
		/// Value sits at -1, apart from the two feedrate choices, so the zero default is
		/// PlungeFeedrate.
		/// </summary>
		Value = -1,
		[Description("Plunge Feedrate")]
		PlungeFeedrate = 0,
		[Description("Cut Feedrate")]
		CutFeedrate=1,
	}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum TabMethodOption
	{
		None,
		Automatic,
		Manual,
		[Description("Automatic (Outer)")]
		AutomaticOuter,
		[Description("Automatic (Inner)")]
		AutomaticInner,
	}

	/// <summary>
	/// This enum uses ToolProfileTypeConverter rather than the converter the other enums share;
	/// Unspecified, at value 0, is the default.
	/// </summary>
	[TypeConverter(typeof(ToolProfileTypeConverter))]
	public enum ToolProfiles
	{
		Unspecified,
		[Description("End Mill")]
		EndMill,

		[Description("Ball Nose")]
		BallNose,

		[Description("Bull Nose")]
		BullNose,

		[Description("V-Cutter")]
		VCutter,

		Drill,

		Lathe
	}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum ToolpathLayerShowOptions
	{
		Top=0,
		All=1,
	}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum ToolpathShowOptions
	{
		[Description("All")]
		All,
		[Description("Selected Only")]
		SelectedOnly
	}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum VelocityModes
	{
		Undefined,
		[Description("Exact Stop")]
		ExactStop,
		[Description("Constant Velocity")]
		ConstantVelocity
	}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum WorkplaneOptions
	{
		/// <summary>
		/// Unknown is -1, so the zero default is XY.
		/// </summary>
		Unknown=-1,
		XY=0,
		XZ,
		YZ
	}

	/// <summary>
	/// Internal contract with one method, which takes a bottom Z, a height and whether to invert
	/// normals.
	/// </summary>
	internal interface _ITabIntersectionPattern
	{
		void BuildAndApplyPattern(double bottomz, double height, bool invert_normal);
	}
}
