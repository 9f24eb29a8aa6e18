/*
 * Declares the option enums and small interfaces that CAM operations and their editors share.
 * These cover corner choice, arc output, distance mode, boundaries, cut ordering, drilling, tabs
 * and lathe X mode. Most enums carry a converter that shows their Description texts. The
 * interfaces mark operations that have lead moves or a depth increment.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Resources;
using System.Runtime.Serialization.Formatters.Soap;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.Util;
using ElroBex.Values;

namespace ElroBex.CAM
{
	/// <summary>
	/// Values are bit sums of the sides in the comment, e.g. BottomLeft 5 = Bottom 1 + Left 4 and
	/// TopRight 10 = Top 2 + Right 8; single sides are powers of two, so a side can be tested by
	/// masking.
	/// </summary>
	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum Corner : int
	{
		// bottom :1, top:2, left:4, right:8

		Bottom=1,
		Top=2,
		// bottom + top
		[Description( "Top+Bottom" )]TopBottom=3,
		Left=4,
		[Description( "Bottom+Left" )]BottomLeft=5,
		[Description( "Top+Left" )]TopLeft=6,
		Right=8,
		[Description( "Bottom+Right" )]BottomRight=9,
		[Description( "Top+Right" )]TopRight=10,
		// left + right
		[Description( "Left+Right" )]LeftRight = 12,
	}

	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum ArcCenterModes
	{
		/// <summary>
		/// Default is pinned to 0, and the rest follow as 1 to 5 in declaration order.
		/// </summary>
		Default = 0,
		Absolute,
		/// <summary>
		/// The Description shows which difference each incremental mode outputs, so a reader can
		/// tell otherwise similar members apart.
		/// </summary>
		[Description( "Incremental (C-P1)" )] IncrementalFromP1,
		[Description( "Incremental (P1-C)" )] IncrementalToP1,
		[Description( "Incremental (C-P2)" )] IncrementalFromP2,
		[Description( "Incremental (P2-C)" )] IncrementalToP2
	}

	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum ArcOutputOptions
	{
		Normal,
		[Description( "Convert To Lines" )]ConvertToLines,
		[Description( "Helix Convert To Lines" )]HelixConvertToLines
	}

	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum DistanceModes
	{
		/// <summary>
		/// Values start at 1, so the zero default of an unset field matches no named member.
		/// </summary>
		Absolute=1,
		Incremental=2
	}

	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum BoundaryMethods : int
	{
		[Description( "Shape Outline" )]
		ShapeOutline,
		[Description( "Bounding Box" )]
		BoundingBox,
		[Description( "Selected Shapes" )]
		SelectedShapes
	}

	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum CutOrderingOption : int
	{
		/// <summary>
		/// The two members choose whether all paths at one depth are cut before going deeper, or
		/// each path is cut to full depth first, as their names state.
		/// </summary>
		[Description( "Level First" )]LevelFirst,
		[Description( "Depth First" )]DepthFirst
	}

	public enum AxisOptions
	{
		/// <summary>
		/// Numbers give the axis index X 0, Y 1, Z 2; FlipAxisOption uses the same numbers for X
		/// and Y.
		/// </summary>
		X=0,
		Y=1,
		Z=2
	}

	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum DrillingMethods
	{
		[Description( "Canned Cycle" )]CannedCycle,
		[Description( "Spiral Mill (CW)" )]SpiralMill_CW,
		[Description( "Spiral Mill (CCW)" )]SpiralMill_CCW,
		[Description( "Custom Script" )]CustomScript,
	}

	/// <summary>
	/// Both moves use the LeadIn type, so lead-in and lead-out share one set of settings.
	/// </summary>
	public interface ILeadMoves
	{
		CBValue<LeadIn> LeadInMove { get; set; }
		CBValue<LeadIn> LeadOutMove { get; set; }
	}

	/// <summary>
	/// Implemented by operations that cut down in steps of this value.
	/// </summary>
	public interface IDepthIncrement
	{
		CBValue<double> DepthIncrement { get; set; }
	}

	public enum FlipAxisOption : int
	{
		X=0,Y=1
	}

	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum HoldingTabStyles
	{
		Square,Triangle,Skip
	}

	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum InsideOutsideOptions
	{
		Outside,Inside
	}

	public enum BasReliefTypes
	{
		FrontFace,BackFace,FrontMold,BackMold
	}

	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum LatheXModeOptions
	{
		Radius,Diameter
	}

	/// <summary>
	/// Handler for part events; the sender is the drawing that owns the parts.
	/// </summary>
	public delegate void CAMPartsEventHandler( ElroBex.CAD.CADFile sender,
		CAMPartsEventArgs eventArgs );
}
