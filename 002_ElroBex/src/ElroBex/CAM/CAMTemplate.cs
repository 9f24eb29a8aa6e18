/*
 * Holds a named, reusable set of machining-operation settings that can be captured from an
 * operation, saved and loaded through XmlSerializer, and later pushed onto another operation. Each
 * setting has a backing field with a starting value and a property whose attributes control both
 * the XML output and the category, description and editor shown in a property grid.
 * CopyMOPToTemplate reads the settings every MachineOp has, then the groups for each operation
 * subtype the argument matches. ApplyTemplateToMOP writes the same groups back the other way.
 * Nested settings objects are never handed over by reference; each transfer builds a new instance
 * from the source's.
 */
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.UI;
using ElroBex.Values;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace ElroBex.CAM
{
	/// <summary>
	/// XmlInclude registers CAMStyle so XmlSerializer can write and read a CAMStyle instance
	/// wherever a CAMTemplate is declared, tagging it with its runtime type.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(CAMStyle))]
	public class CAMTemplate
	{
		/// <summary>
		/// Label returned by ToString; neither transfer method reads or writes it.
		/// </summary>
		private string _Name;

		/// <summary>
		/// Protected, like the tool, origin and custom header/footer fields, so derived types can
		/// reach it without the property; the starting value XY equals the property's DefaultValue,
		/// so an untouched template writes no WorkPlane element.
		/// </summary>
		protected WorkplaneOptions _WorkPlane = WorkplaneOptions.XY;

		/// <summary>
		/// No initializer and no DefaultValue on the property, so a fresh template starts at 0 and
		/// the value is always written to XML.
		/// </summary>
		protected double _ToolDiameter;

		protected int _ToolNumber;

		/// <summary>
		/// Starts at the enum's zero value because there is no initializer here.
		/// </summary>
		protected GCodeOriginOption _GCodeOrigin;

		private DepthRelativeToOption _DepthRelativeTo;

		private double _RoughingClearance;

		/// <summary>
		/// Starting plunge and cut feedrates for a new template; their properties carry no
		/// DefaultValue, so both are always written out.
		/// </summary>
		private double _PlungeFeedrate = 30.0;

		private double _CutFeedrate = 300.0;

		private int _SpindleSpeed;

		private double _StockSurface;

		private double _TargetDepth;

		private double _FinalDepthIncrement;

		private double _FinishStepover;

		private double _CutWidth;

		private bool _FinishStepoverAtTargetDepth;

		private MillingDirectionOptions _MillingDirection;

		private SideProfileInfo _SideProfile;

		private PocketingStyles _PocketingStyle;

		private double _Angle;

		private double _HoleDiameter;

		private DrillingMethods _DrillingMethod;

		private double _PeckDistance;

		private double _Dwell;

		private LeadIn _LeadInMove;

		/// <summary>
		/// Live origin offset point; XmlIgnore keeps it out of the XML, which stores its text form
		/// through the GCodeOriginOffSet property instead.
		/// </summary>
		[XmlIgnore]
		public Point3F _GCodeOriginOffSet = new Point3F(0.0, 0.0, 0.0);

		protected string _CustomMOPHeader = string.Empty;

		protected string _CustomMOPFooter = string.Empty;

		/// <summary>
		/// Corners of the machined volume, kept as points; XML gets their text forms from the
		/// VolumeMin and VolumeMax properties.
		/// </summary>
		[XmlIgnore]
		private Point3F _VolumeMin;

		[XmlIgnore]
		private Point3F _VolumeMax;

		/// <summary>
		/// Clearance height above the work plane, starting at 1.5; the property has no
		/// DefaultValue, so it is always serialized.
		/// </summary>
		private double _ClearancePlane = 1.5;

		private bool _Mold;

		private bool _Additive;

		private bool _BackFace;

		private double _BackStockSurface;

		private double _BackFaceZeroZ;

		private BoundaryMethods _BoundaryMethod;

		private double _BoundaryMargin;

		private double _BoundaryTaper;

		private double _ArcFitTolerance;

		/// <summary>
		/// Clockwise matches the property's DefaultValue, so a template left at CW omits the
		/// element.
		/// </summary>
		private SpindleDirectionOptions _SpindleDirection = SpindleDirectionOptions.CW;

		/// <summary>
		/// Per-pass depth step, starting at 1.0; its property has no DefaultValue, so it is always
		/// written.
		/// </summary>
		private double _DepthIncrement = 1.0;

		private CutOrderingOption _CutOrdering = CutOrderingOption.DepthFirst;

		/// <summary>
		/// Starts at 0.4, the same as the property's DefaultValue, so a template left at 0.4 writes
		/// no StepOver element.
		/// </summary>
		private double _StepOver = 0.4;

		/// <summary>
		/// Starts as the shared DefaultFeedrate value; the copy constructor and both transfer
		/// methods replace it with a new instance instead of assigning the same object.
		/// </summary>
		protected CBValue_StepoverFeedrate _StepoverFeedrate = CBValue_StepoverFeedrate.DefaultFeedrate;

		private double _MaxCrossoverDistance = 0.7;

		/// <summary>
		/// Three separate inside/outside choices. Only the profile one takes part in the transfer
		/// methods, where it maps to the profile operation's InsideOutside.
		/// </summary>
		private InsideOutsideOptions _InsideOutside = InsideOutsideOptions.Outside;

		private InsideOutsideOptions _InsideOutsideProfile = InsideOutsideOptions.Outside;

		private InsideOutsideOptions _InsideOutsidePocket = InsideOutsideOptions.Inside;

		private string _CustomScript = string.Empty;

		/// <summary>
		/// This instance is replaced at once by the no-argument constructor, and by every transfer
		/// that touches holding tabs.
		/// </summary>
		private HoldingTabInfo _HoldingTabs = new HoldingTabInfo();

		private double _MultiplePassIncrement = 1.0;

		private double _XStepover = 0.5;

		private double _YStepover = 0.5;

		private Corner _StartCorner = Corner.BottomLeft;

		private ScanDirection _CutDirection = ScanDirection.Horizontal;

		private Profile3DMethods _Profile3DMethod = Profile3DMethods.Horizontal;

		private BasReliefTypes _ProfileMethod = BasReliefTypes.FrontFace;

		private FlipAxisOption _FlipAxis = FlipAxisOption.X;

		private ToolProfiles _ToolProfile = ToolProfiles.BullNose;

		/// <summary>
		/// Scanline test spacing; 0.2 matches its DefaultValue.
		/// </summary>
		private double _Resolution = 0.2;

		private bool _BackFaceCulling = true;

		private RegionFillStyles _RegionFillStyle = RegionFillStyles.InsideOutsideOffsets;

		/// <summary>
		/// Starting tolerance for the silhouette test, equal to its DefaultValue of 0.0001.
		/// </summary>
		private double _DegenerateTolerance = 0.0001;

		private bool _DegenerateChecks;

		/// <summary>
		/// Text form of the origin offset, written as the OriginOffSet attribute. The getter
		/// formats the point, and the setter replaces it with Point3F.Parse of the text.
		/// XmlSerializer skips the attribute when the getter returns exactly "0,0,0".
		/// </summary>
		[XmlAttribute("OriginOffSet")]
		[DefaultValue("0,0,0")]
		public string GCodeOriginOffSet
		{
			get
			{
				return this._GCodeOriginOffSet.ToString();
			}
			set
			{
				this._GCodeOriginOffSet = Point3F.Parse(value);
			}
		}

		/// <summary>
		/// DefaultValue of "" lets XmlSerializer omit an empty header; the footer below works the
		/// same way.
		/// </summary>
		[DefaultValue("")]
		public string CustomMOPHeader
		{
			get
			{
				return this._CustomMOPHeader;
			}
			set
			{
				this._CustomMOPHeader = value;
			}
		}

		[DefaultValue("")]
		public string CustomMOPFooter
		{
			get
			{
				return this._CustomMOPFooter;
			}
			set
			{
				this._CustomMOPFooter = value;
			}
		}

		[DefaultValue(WorkplaneOptions.XY)]
		[Category("General")]
		public WorkplaneOptions WorkPlane
		{
			get
			{
				return this._WorkPlane;
			}
			set
			{
				this._WorkPlane = value;
			}
		}

		/// <summary>
		/// No DefaultValue, so the diameter is written even when it is 0.
		/// </summary>
		[Category("Tool"), Description("The diameter of the current tool")]
		public double ToolDiameter
		{
			get
			{
				return this._ToolDiameter;
			}
			set
			{
				this._ToolDiameter = value;
			}
		}

		/// <summary>
		/// DefaultValue(0) lets XmlSerializer drop tool number 0 from the output.
		/// </summary>
		[Category("Tool"), Description("The number  of the current tool"), DefaultValue(0)]
		public int ToolNumber
		{
			get
			{
				return this._ToolNumber;
			}
			set
			{
				this._ToolNumber = value;
			}
		}

		[Category("Feedrates"), Description("The feed rate to use when plunging")]
		public double PlungeFeedrate
		{
			get
			{
				return this._PlungeFeedrate;
			}
			set
			{
				this._PlungeFeedrate = value;
			}
		}

		[Category("Feedrates"), Description("The feed rate to use when cutting")]
		public double CutFeedrate
		{
			get
			{
				return this._CutFeedrate;
			}
			set
			{
				this._CutFeedrate = value;
			}
		}

		[DefaultValue(GCodeOriginOption.DrawingOrigin)]
		public GCodeOriginOption GCodeOrigin
		{
			get
			{
				return this._GCodeOrigin;
			}
			set
			{
				this._GCodeOrigin = value;
			}
		}

		[DefaultValue(DepthRelativeToOption.Absolute), Category("Cutting Depth")]
		public DepthRelativeToOption DepthRelativeTo
		{
			get
			{
				return this._DepthRelativeTo;
			}
			set
			{
				this._DepthRelativeTo = value;
			}
		}

		/// <summary>
		/// Serialized under the element name Stock, not RoughingClearance, so the XML tag and the
		/// property name differ; changing the XmlElement name changes which element is read back.
		/// </summary>
		[XmlElement("Stock"), DefaultValue(0.0), Category("Step Over")]
		public double RoughingClearance
		{
			get
			{
				return this._RoughingClearance;
			}
			set
			{
				this._RoughingClearance = value;
			}
		}

		/// <summary>
		/// Described as an offset from the work plane; it is copied only to and from operations
		/// that are MOPFromGeometry.
		/// </summary>
		[Category("Cutting Depth"), Description("The clearance plane (offset from the work plane)")]
		public double ClearancePlane
		{
			get
			{
				return this._ClearancePlane;
			}
			set
			{
				this._ClearancePlane = value;
			}
		}

		[DefaultValue(SpindleDirectionOptions.CW), Category("Spindle Control")]
		public SpindleDirectionOptions SpindleDirection
		{
			get
			{
				return this._SpindleDirection;
			}
			set
			{
				this._SpindleDirection = value;
			}
		}

		[DefaultValue(0), Category("Spindle Control")]
		public int SpindleSpeed
		{
			get
			{
				return this._SpindleSpeed;
			}
			set
			{
				this._SpindleSpeed = value;
			}
		}

		[Category("Cutting Depth"), Description("The offset from the workplane of the stock surface")]
		public double StockSurface
		{
			get
			{
				return this._StockSurface;
			}
			set
			{
				this._StockSurface = value;
			}
		}

		[Category("Cutting Depth"), Description("End depth of the machining operation.")]
		public double TargetDepth
		{
			get
			{
				return this._TargetDepth;
			}
			set
			{
				this._TargetDepth = value;
			}
		}

		[Category("Cutting Depth"), Description("Depth increment of each machining pass.")]
		public double DepthIncrement
		{
			get
			{
				return this._DepthIncrement;
			}
			set
			{
				this._DepthIncrement = value;
			}
		}

		[Category("Cutting Depth"), Description("The depth increment of the final machining pass.")]
		public double FinalDepthIncrement
		{
			get
			{
				return this._FinalDepthIncrement;
			}
			set
			{
				this._FinalDepthIncrement = value;
			}
		}

		/// <summary>
		/// DepthFirst matches the field's starting value, so new templates omit this element.
		/// </summary>
		[Category("Cutting Depth"), Description("Controls whether to cut to depth first or all cuts on this level first."), DefaultValue(CutOrderingOption.DepthFirst)]
		public CutOrderingOption CutOrdering
		{
			get
			{
				return this._CutOrdering;
			}
			set
			{
				this._CutOrdering = value;
			}
		}

		/// <summary>
		/// Pocket-only in the transfer methods: it moves only when the operation is a MOPPocket.
		/// </summary>
		[XmlElement("FinishStepover"), DefaultValue(0.0), Category("Step Over"), Description("This is the thickness of stock to leave for the final cut.")]
		public double FinishStepover
		{
			get
			{
				return this._FinishStepover;
			}
			set
			{
				this._FinishStepover = value;
			}
		}

		[XmlElement("FinishStepoverAtTargetDepth"), DefaultValue(false), Category("Step Over"), Description("If true, then finish stepover stock will be removed at the target depth pass.  If false then finish stepover removed at each depth pass.")]
		public bool FinishStepoverAtTargetDepth
		{
			get
			{
				return this._FinishStepoverAtTargetDepth;
			}
			set
			{
				this._FinishStepoverAtTargetDepth = value;
			}
		}

		/// <summary>
		/// Moves only to and from MOPProfile operations; a pocket operation leaves the template's
		/// CutWidth as it was.
		/// </summary>
		[Category("Step Over"), Description("The total width of the cut excluding the cutter diameter")]
		public double CutWidth
		{
			get
			{
				return this._CutWidth;
			}
			set
			{
				this._CutWidth = value;
			}
		}

		[DefaultValue(0.4), Category("Step Over"), Description("The cut is increased by this amount each step, expressed as a % of the cutter width.")]
		public double StepOver
		{
			get
			{
				return this._StepOver;
			}
			set
			{
				this._StepOver = value;
			}
		}

		/// <summary>
		/// The type-and-string DefaultValue form converts "Default" through the type's converter
		/// for comparison. The Editor attribute swaps in a custom property-grid editor for this
		/// value.
		/// </summary>
		[DefaultValue(typeof(CBValue_StepoverFeedrate), "Default"), Editor(typeof(CBValue_StepoverFeedratePropertyEditor), typeof(UITypeEditor)), Category("Step Over"), Description("The feedrate to use when cutting from one toolpath to another.")]
		public CBValue_StepoverFeedrate StepoverFeedrate
		{
			get
			{
				return this._StepoverFeedrate;
			}
			set
			{
				this._StepoverFeedrate = value;
			}
		}

		/// <summary>
		/// Starting value 0.7 equals this DefaultValue, so it is omitted from XML until changed.
		/// </summary>
		[Category("Step Over"), Description("Maximum distance as a % of the tooldiameter to be cut in horizontal transitions."), DefaultValue(0.7)]
		public double MaxCrossoverDistance
		{
			get
			{
				return this._MaxCrossoverDistance;
			}
			set
			{
				this._MaxCrossoverDistance = value;
			}
		}

		[DefaultValue(InsideOutsideOptions.Outside), Category("General")]
		public InsideOutsideOptions InsideOutside
		{
			get
			{
				return this._InsideOutside;
			}
			set
			{
				this._InsideOutside = value;
			}
		}

		/// <summary>
		/// Starts Outside; this is the value given to and taken from a MOPProfile's InsideOutside.
		/// </summary>
		[DefaultValue(InsideOutsideOptions.Outside), Category("General")]
		public InsideOutsideOptions InsideOutside_Profile
		{
			get
			{
				return this._InsideOutsideProfile;
			}
			set
			{
				this._InsideOutsideProfile = value;
			}
		}

		/// <summary>
		/// Starts Inside; neither transfer method reads or writes it.
		/// </summary>
		[DefaultValue(InsideOutsideOptions.Inside), Category("General")]
		public InsideOutsideOptions InsideOutside_Pocket
		{
			get
			{
				return this._InsideOutsidePocket;
			}
			set
			{
				this._InsideOutsidePocket = value;
			}
		}

		[DefaultValue(MillingDirectionOptions.Conventional), Category("Spindle Control")]
		public MillingDirectionOptions MillingDirection
		{
			get
			{
				return this._MillingDirection;
			}
			set
			{
				this._MillingDirection = value;
			}
		}

		/// <summary>
		/// No attributes, so XmlSerializer writes it as a nested element; the no-argument
		/// constructor makes sure it starts non-null.
		/// </summary>
		public SideProfileInfo SideProfile
		{
			get
			{
				return this._SideProfile;
			}
			set
			{
				this._SideProfile = value;
			}
		}

		[DefaultValue(PocketingStyles.Offsets), Category("Pocketing"), Description("The style of pockting cuts")]
		public PocketingStyles PocketingStyle
		{
			get
			{
				return this._PocketingStyle;
			}
			set
			{
				this._PocketingStyle = value;
			}
		}

		/// <summary>
		/// Neither the copy constructor nor the transfer methods carry Angle, so it keeps the value
		/// the template was created or deserialized with.
		/// </summary>
		[Category("Pocketing"), Description("The angle from horizontal of linear and spiral toolpaths")]
		public double Angle
		{
			get
			{
				return this._Angle;
			}
			set
			{
				this._Angle = value;
			}
		}

		/// <summary>
		/// Per the description, 0 means the tool diameter is used; the choice is made by the
		/// operation code, not here.
		/// </summary>
		[Category("Drilling"), Description("The diameter of the hole required.  If 0, then uses tooldiameter."), DefaultValue(0)]
		public double HoleDiameter
		{
			get
			{
				return this._HoleDiameter;
			}
			set
			{
				this._HoleDiameter = value;
			}
		}

		[Category("Drilling"), DefaultValue(DrillingMethods.CannedCycle), Description("Method used to generate the drilling instruction.")]
		public DrillingMethods DrillingMethod
		{
			get
			{
				return this._DrillingMethod;
			}
			set
			{
				this._DrillingMethod = value;
			}
		}

		/// <summary>
		/// A value of 0 means no peck drilling, according to the description; this value moves only
		/// with MOPDrill operations.
		/// </summary>
		[Category("Drilling"), DefaultValue(0), Description("The incremental depth to drill before a retract.  If 0, then don't peck drill.")]
		public double PeckDistance
		{
			get
			{
				return this._PeckDistance;
			}
			set
			{
				this._PeckDistance = value;
			}
		}

		[Category("Drilling"), DefaultValue(0), Description("The time to pause at the bottom of the drill cycle.")]
		public double Dwell
		{
			get
			{
				return this._Dwell;
			}
			set
			{
				this._Dwell = value;
			}
		}

		/// <summary>
		/// TextPropertyEditor replaces the default single-line string editor in the property grid.
		/// </summary>
		[Category("Drilling"), Editor(typeof(TextPropertyEditor), typeof(UITypeEditor)), Description("Custom GCode script used for drilling.")]
		public string CustomScript
		{
			get
			{
				return this._CustomScript;
			}
			set
			{
				this._CustomScript = value;
			}
		}

		/// <summary>
		/// Replaced with a new LeadIn built from the source by every transfer for profile, pocket
		/// and 3D surface operations.
		/// </summary>
		public LeadIn LeadInMove
		{
			get
			{
				return this._LeadInMove;
			}
			set
			{
				this._LeadInMove = value;
			}
		}

		public HoldingTabInfo HoldingTabs
		{
			get
			{
				return this._HoldingTabs;
			}
			set
			{
				this._HoldingTabs = value;
			}
		}

		/// <summary>
		/// Bas-relief only: it moves only with MOPBasRelief operations.
		/// </summary>
		[Category("Cutting Depth"), Description("Depth increment of each machining pass.")]
		public double MultiplePassIncrement
		{
			get
			{
				return this._MultiplePassIncrement;
			}
			set
			{
				this._MultiplePassIncrement = value;
			}
		}

		/// <summary>
		/// X and Y stepovers move only with MOPBasRelief operations, not with 3D surface ones.
		/// </summary>
		[Category("Resolution"), Description("Amount to step X for each height test point.")]
		public double XStepover
		{
			get
			{
				return this._XStepover;
			}
			set
			{
				this._XStepover = value;
			}
		}

		[Category("Resolution"), Description("Amount to step Y for each height test point.")]
		public double YStepover
		{
			get
			{
				return this._YStepover;
			}
			set
			{
				this._YStepover = value;
			}
		}

		/// <summary>
		/// Attribute text of the lower volume corner. The copy constructor and both transfer
		/// methods pass this string, so copies go through ToString and then Point3F.Parse rather
		/// than sharing the point.
		/// </summary>
		[XmlAttribute("VolumeMin"), DefaultValue("0,0,0")]
		public string VolumeMin
		{
			get
			{
				return this._VolumeMin.ToString();
			}
			set
			{
				this._VolumeMin = Point3F.Parse(value);
			}
		}

		[XmlAttribute("VolumeMax"), DefaultValue("0,0,0")]
		public string VolumeMax
		{
			get
			{
				return this._VolumeMax.ToString();
			}
			set
			{
				this._VolumeMax = Point3F.Parse(value);
			}
		}

		/// <summary>
		/// Used by both the bas-relief and 3D surface groups in the transfer methods.
		/// </summary>
		[Category("3D Profile"), Description("Corner to start profiling."), DefaultValue(Corner.BottomLeft)]
		public Corner StartCorner
		{
			get
			{
				return this._StartCorner;
			}
			set
			{
				this._StartCorner = value;
			}
		}

		[Category("3D Profile"), Description("Direction of long profile cut."), DefaultValue(ScanDirection.Horizontal)]
		public ScanDirection CutDirection
		{
			get
			{
				return this._CutDirection;
			}
			set
			{
				this._CutDirection = value;
			}
		}

		[Category("3D Profile"), DefaultValue(Profile3DMethods.Horizontal), Description("Method to use to generate 3D profile toolpath.")]
		public Profile3DMethods Profile3DMethod
		{
			get
			{
				return this._Profile3DMethod;
			}
			set
			{
				this._Profile3DMethod = value;
			}
		}

		/// <summary>
		/// Moves only with MOP3DSurface operations.
		/// </summary>
		[Category("3D Profile"), DefaultValue(false), Description("If False then machine a positive image of the model.  If True then machine a negative mold of the model.")]
		public bool Mold
		{
			get
			{
				return this._Mold;
			}
			set
			{
				this._Mold = value;
			}
		}

		[Category("3D Profile"), DefaultValue(false), Description("If set to True then do a bottom up toolpath suitable for (additive) extrusion heads.")]
		public bool Additive
		{
			get
			{
				return this._Additive;
			}
			set
			{
				this._Additive = value;
			}
		}

		[Category("3D Profile"), DefaultValue(false), Description("If False then machine the front face of the model.  If True then machine the back face.")]
		public bool BackFace
		{
			get
			{
				return this._BackFace;
			}
			set
			{
				this._BackFace = value;
			}
		}

		[Category("3D Profile"), DefaultValue(BasReliefTypes.FrontFace), Description("The method used to determine the toolpath from the 3D model.")]
		public BasReliefTypes ProfileMethod
		{
			get
			{
				return this._ProfileMethod;
			}
			set
			{
				this._ProfileMethod = value;
			}
		}

		/// <summary>
		/// Moves only with MOPBasRelief operations, while BackFaceZeroZ below moves only with 3D
		/// surface ones.
		/// </summary>
		[Category("3D Profile"), DefaultValue(0), Description("The Z depth that represents the back stock surface when using back face methods.")]
		public double BackStockSurface
		{
			get
			{
				return this._BackStockSurface;
			}
			set
			{
				this._BackStockSurface = value;
			}
		}

		[Category("Back Face"), Description("The current Z offset that will be at Z=0 when the model is rotated to do the back face."), DefaultValue(0.0)]
		public double BackFaceZeroZ
		{
			get
			{
				return this._BackFaceZeroZ;
			}
			set
			{
				this._BackFaceZeroZ = value;
			}
		}

		/// <summary>
		/// Written by both the bas-relief and 3D surface groups; when a capture matches both, the
		/// 3D surface value is written last and kept.
		/// </summary>
		[Category("3D Profile"), Description("The axis around which you would flip the stock to machine the back face."), DefaultValue(FlipAxisOption.X)]
		public FlipAxisOption FlipAxis
		{
			get
			{
				return this._FlipAxis;
			}
			set
			{
				this._FlipAxis = value;
			}
		}

		[DefaultValue(ToolProfiles.BullNose), Description("The shape of the cutter."), Category("Tool")]
		public ToolProfiles ToolProfile
		{
			get
			{
				return this._ToolProfile;
			}
			set
			{
				this._ToolProfile = value;
			}
		}

		/// <summary>
		/// The description gives this as a fraction of tool diameter per test step; the starting
		/// value 0.2 equals its DefaultValue.
		/// </summary>
		[Category("Resolution"), DefaultValue(0.2), Description("Distance along each scanline to test height (% of tooldiameter).")]
		public double Resolution
		{
			get
			{
				return this._Resolution;
			}
			set
			{
				this._Resolution = value;
			}
		}

		[Description("Enabling back face culling can improve performance if mesh is well formed"), DefaultValue(true), Category("3D Profile")]
		public bool BackFaceCulling
		{
			get
			{
				return this._BackFaceCulling;
			}
			set
			{
				this._BackFaceCulling = value;
			}
		}

		/// <summary>
		/// This property and the rest of the boundary, arc-fit, region-fill and degenerate settings
		/// move only with MOP3DSurface operations.
		/// </summary>
		[DefaultValue(BoundaryMethods.ShapeOutline), Category("Boundary")]
		public BoundaryMethods BoundaryMethod
		{
			get
			{
				return this._BoundaryMethod;
			}
			set
			{
				this._BoundaryMethod = value;
			}
		}

		[DefaultValue(0), Category("Boundary")]
		public double BoundaryMargin
		{
			get
			{
				return this._BoundaryMargin;
			}
			set
			{
				this._BoundaryMargin = value;
			}
		}

		[DefaultValue(0), Category("Boundary")]
		public double BoundaryTaper
		{
			get
			{
				return this._BoundaryTaper;
			}
			set
			{
				this._BoundaryTaper = value;
			}
		}

		/// <summary>
		/// The description says 0 asks for a computed default tolerance; that computation is not
		/// done here.
		/// </summary>
		[Description("Maximum allowed error when arc fitting.  If 0 then a default value is calculated."), DefaultValue(0.0), Category("Options")]
		public double ArcFitTolerance
		{
			get
			{
				return this._ArcFitTolerance;
			}
			set
			{
				this._ArcFitTolerance = value;
			}
		}

		[DefaultValue(RegionFillStyles.InsideOutsideOffsets), Description("Method to use to fill regions.  Waterline rough only."), Category("3D Profile")]
		public RegionFillStyles RegionFillStyle
		{
			get
			{
				return this._RegionFillStyle;
			}
			set
			{
				this._RegionFillStyle = value;
			}
		}

		[Description("If True, then perform extra silhouette checks that may help with problem surfaces."), DefaultValue(false), Category("Options")]
		public bool DegenerateChecks
		{
			get
			{
				return this._DegenerateChecks;
			}
			set
			{
				this._DegenerateChecks = value;
			}
		}

		[DefaultValue(0.0001), Description("Distance to use in silhouette degenerate test."), Category("Options")]
		public double DegenerateTolerance
		{
			get
			{
				return this._DegenerateTolerance;
			}
			set
			{
				this._DegenerateTolerance = value;
			}
		}

		/// <summary>
		/// Auto-property with no backing field, so it starts false; the copy constructor and the 3D
		/// surface transfers copy it explicitly.
		/// </summary>
		[DefaultValue(false), Category("Options"), Description("For waterline machining methods, if True, then do simple plane slicing only.\r\nWARNING! If true, overhangs will not be detected.")]
		public bool PlaneSliceOnly
		{
			get;
			set;
		}

		/// <summary>
		/// Null and empty names make ToString fall back to a decoded string.
		/// </summary>
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
			}
		}

		/// <summary>
		/// XmlSerializer needs this constructor. Field initializers run first, then the body gives
		/// the three nested settings objects fresh instances, replacing the HoldingTabInfo made by
		/// its initializer.
		/// </summary>
		public CAMTemplate()
		{
			// The transfer and copy code passes these to copy constructors, so they are set up
			// here.
			this.SideProfile = new SideProfileInfo();
			this.LeadInMove = new LeadIn();
			this.HoldingTabs = new HoldingTabInfo();
		}

		/// <summary>
		/// Copies settings from src through the properties; src is dereferenced at once, so a null
		/// src throws NullReferenceException. Only the members assigned below are carried over.
		/// Nested objects are built anew from src's, so the two templates never share them.
		/// </summary>
		public CAMTemplate(CAMTemplate src)
		{
			this.CustomMOPFooter = src.CustomMOPFooter;
			this.CustomMOPHeader = src.CustomMOPHeader;
			this.CutFeedrate = src.CutFeedrate;
			this.GCodeOrigin = src.GCodeOrigin;
			// Goes through the string property, so the copy gets a freshly parsed point made from
			// src's text form, not src's point object.
			this.GCodeOriginOffSet = src.GCodeOriginOffSet;
			this.PlungeFeedrate = src.PlungeFeedrate;
			this.ToolDiameter = src.ToolDiameter;
			this.ToolNumber = src.ToolNumber;
			this.ToolProfile = src.ToolProfile;
			this.WorkPlane = src.WorkPlane;
			this.MaxCrossoverDistance = src.MaxCrossoverDistance;
			this.ClearancePlane = src.ClearancePlane;
			this.DepthRelativeTo = src.DepthRelativeTo;
			this.SpindleDirection = src.SpindleDirection;
			this.SpindleSpeed = src.SpindleSpeed;
			this.RoughingClearance = src.RoughingClearance;
			this.StockSurface = src.StockSurface;
			this.TargetDepth = src.TargetDepth;
			this.DepthIncrement = src.DepthIncrement;
			this.FinalDepthIncrement = src.FinalDepthIncrement;
			this.CutOrdering = src.CutOrdering;
			this.CutWidth = src.CutWidth;
			this.StepOver = src.StepOver;
			// A new feedrate object is built from src's, so later changes to one template's
			// feedrate object are not seen through the other.
			this.StepoverFeedrate = new CBValue_StepoverFeedrate(src.StepoverFeedrate);
			this.InsideOutside_Profile = src.InsideOutside_Profile;
			this.MillingDirection = src.MillingDirection;
			this.HoldingTabs = new HoldingTabInfo(src.HoldingTabs, false);
			this.LeadInMove = new LeadIn(src.LeadInMove);
			this.SideProfile = new SideProfileInfo(src.SideProfile);
			this.PocketingStyle = src.PocketingStyle;
			this.FinishStepover = src.FinishStepover;
			this.FinishStepoverAtTargetDepth = src.FinishStepoverAtTargetDepth;
			this.HoleDiameter = src.HoleDiameter;
			this.DrillingMethod = src.DrillingMethod;
			this.PeckDistance = src.PeckDistance;
			this.Dwell = src.Dwell;
			this.CustomScript = src.CustomScript;
			this.MultiplePassIncrement = src.MultiplePassIncrement;
			this.XStepover = src.XStepover;
			this.YStepover = src.YStepover;
			// Like the origin offset, both volume corners round-trip through their text form.
			this.VolumeMin = src.VolumeMin;
			this.VolumeMax = src.VolumeMax;
			this.StartCorner = src.StartCorner;
			this.CutDirection = src.CutDirection;
			this.ProfileMethod = src.ProfileMethod;
			this.BackStockSurface = src.BackStockSurface;
			this.FlipAxis = src.FlipAxis;
			this.Resolution = src.Resolution;
			this.StartCorner = src.StartCorner;
			this.Profile3DMethod = src.Profile3DMethod;
			this.BackFaceCulling = src.BackFaceCulling;
			this.BackFace = src.BackFace;
			this.Additive = src.Additive;
			this.Mold = src.Mold;
			this.BackFaceZeroZ = src.BackFaceZeroZ;
			this.BoundaryMethod = src.BoundaryMethod;
			this.BoundaryMargin = src.BoundaryMargin;
			this.BoundaryTaper = src.BoundaryTaper;
			this.ArcFitTolerance = src.ArcFitTolerance;
			this.RegionFillStyle = src.RegionFillStyle;
			this.DegenerateChecks = src.DegenerateChecks;
			this.DegenerateTolerance = src.DegenerateTolerance;
			this.PlaneSliceOnly = src.PlaneSliceOnly;
		}

		/// <summary>
		/// Captures the settings of mop into this template. The MachineOp settings are always read.
		/// Then each type test runs on its own, so a mop matching several types contributes every
		/// matching group, and a value shared by two groups keeps the one written last. Settings
		/// outside every matching group keep their previous values: for a mop that is a MOPPocket
		/// but not a MOPProfile, CutWidth, HoldingTabs and SideProfile are left as they were.
		/// </summary>
		public void CopyMOPToTemplate(MachineOp mop)
		{
			this.CustomMOPFooter = mop.CustomMOPFooter;
			this.CustomMOPHeader = mop.CustomMOPHeader;
			this.CutFeedrate = mop.CutFeedrate;
			this.GCodeOrigin = mop.GCodeOrigin;
			this.GCodeOriginOffSet = mop.GCodeOriginOffSet;
			this.PlungeFeedrate = mop.PlungeFeedrate;
			this.ToolDiameter = mop.ToolDiameter;
			this.ToolNumber = mop.ToolNumber;
			this.ToolProfile = mop.ToolProfile;
			this.WorkPlane = mop.WorkPlane;
			this.MaxCrossoverDistance = mop.MaxCrossoverDistance;
			// Clearance plane, depth reference, spindle settings and roughing clearance exist only
			// on MOPFromGeometry, so they are read only for that type.
			if (mop is MOPFromGeometry)
			{
				this.ClearancePlane = ((MOPFromGeometry)mop).ClearancePlane;
				this.DepthRelativeTo = ((MOPFromGeometry)mop).DepthRelativeTo;
				this.SpindleDirection = ((MOPFromGeometry)mop).SpindleDirection;
				this.SpindleSpeed = ((MOPFromGeometry)mop).SpindleSpeed;
				this.RoughingClearance = ((MOPFromGeometry)mop).RoughingClearance;
			}
			if (mop is MOPProfile)
			{
				this.StockSurface = ((MOPProfile)mop).StockSurface;
				this.TargetDepth = ((MOPProfile)mop).TargetDepth;
				this.DepthIncrement = ((MOPProfile)mop).DepthIncrement;
				this.FinalDepthIncrement = ((MOPProfile)mop).FinalDepthIncrement;
				this.CutOrdering = ((MOPProfile)mop).CutOrdering;
				this.CutWidth = ((MOPProfile)mop).CutWidth;
				this.StepOver = ((MOPProfile)mop).StepOver;
				// The profile operation's InsideOutside goes into the profile-specific slot,
				// leaving the general InsideOutside untouched.
				this.InsideOutside_Profile = ((MOPProfile)mop).InsideOutside;
				this.MillingDirection = ((MOPProfile)mop).MillingDirection;
				// New nested objects are built from the operation's own, so later edits to the
				// template cannot reach back into the operation through a shared reference.
				this.HoldingTabs = new HoldingTabInfo(((MOPProfile)mop).HoldingTabs, false);
				this.LeadInMove = new LeadIn(((MOPProfile)mop).LeadInMove);
				this.SideProfile = new SideProfileInfo(((MOPProfile)mop).SideProfile);
				this.StepoverFeedrate = new CBValue_StepoverFeedrate(((MOPProfile)mop).StepoverFeedrate);
			}
			// If mop is also a MOPProfile, the values written here (stock surface, depths,
			// ordering, stepover, milling direction, lead-in, stepover feedrate) replace the
			// profile group's.
			if (mop is MOPPocket)
			{
				this.StockSurface = ((MOPPocket)mop).StockSurface;
				this.TargetDepth = ((MOPPocket)mop).TargetDepth;
				this.DepthIncrement = ((MOPPocket)mop).DepthIncrement;
				this.FinalDepthIncrement = ((MOPPocket)mop).FinalDepthIncrement;
				this.CutOrdering = ((MOPPocket)mop).CutOrdering;
				this.StepOver = ((MOPPocket)mop).StepOver;
				this.MillingDirection = ((MOPPocket)mop).MillingDirection;
				this.PocketingStyle = ((MOPPocket)mop).PocketingStyle;
				this.LeadInMove = new LeadIn(((MOPPocket)mop).LeadInMove);
				this.FinishStepover = ((MOPPocket)mop).FinishStepover;
				this.FinishStepoverAtTargetDepth = ((MOPPocket)mop).FinishStepoverAtTargetDepth;
				this.StepoverFeedrate = new CBValue_StepoverFeedrate(((MOPPocket)mop).StepoverFeedrate);
			}
			// Engrave operations contribute only their target depth beyond the MachineOp settings.
			if (mop is MOPEngrave)
			{
				this.TargetDepth = ((MOPEngrave)mop).TargetDepth;
			}
			// The bas-relief test below is attached with else, so it runs only when mop is not a
			// MOPDrill.
			if (mop is MOPDrill)
			{
				this.TargetDepth = ((MOPDrill)mop).TargetDepth;
				this.StockSurface = ((MOPDrill)mop).StockSurface;
				this.HoleDiameter = ((MOPDrill)mop).HoleDiameter;
				this.DrillingMethod = ((MOPDrill)mop).DrillingMethod;
				this.PeckDistance = ((MOPDrill)mop).PeckDistance;
				this.Dwell = ((MOPDrill)mop).Dwell;
				this.CustomScript = ((MOPDrill)mop).CustomScript;
			}
			else if (mop is MOPBasRelief)
			{
				this.MultiplePassIncrement = ((MOPBasRelief)mop).MultiplePassIncrement;
				this.XStepover = ((MOPBasRelief)mop).XStepover;
				this.YStepover = ((MOPBasRelief)mop).YStepover;
				this.VolumeMin = ((MOPBasRelief)mop).VolumeMin;
				this.VolumeMax = ((MOPBasRelief)mop).VolumeMax;
				this.StartCorner = ((MOPBasRelief)mop).StartCorner;
				this.CutDirection = ((MOPBasRelief)mop).CutDirection;
				this.ProfileMethod = ((MOPBasRelief)mop).ProfileMethod;
				this.BackStockSurface = ((MOPBasRelief)mop).BackStockSurface;
				this.FlipAxis = ((MOPBasRelief)mop).FlipAxis;
			}
			// VolumeMin, VolumeMax, StartCorner and FlipAxis are also written by the bas-relief
			// group; for a mop matching both, these later values are the ones kept.
			if (mop is MOP3DSurface)
			{
				this.DepthIncrement = ((MOP3DSurface)mop).DepthIncrement;
				this.StepOver = ((MOP3DSurface)mop).StepOver;
				this.Resolution = ((MOP3DSurface)mop).Resolution;
				this.VolumeMin = ((MOP3DSurface)mop).VolumeMin;
				this.VolumeMax = ((MOP3DSurface)mop).VolumeMax;
				this.StartCorner = ((MOP3DSurface)mop).StartCorner;
				this.Profile3DMethod = ((MOP3DSurface)mop).Profile3DMethod;
				this.BackFaceCulling = ((MOP3DSurface)mop).BackFaceCulling;
				this.BackFace = ((MOP3DSurface)mop).BackFace;
				this.Additive = ((MOP3DSurface)mop).Additive;
				this.Mold = ((MOP3DSurface)mop).Mold;
				this.BackFaceZeroZ = ((MOP3DSurface)mop).BackFaceZeroZ;
				this.FlipAxis = ((MOP3DSurface)mop).FlipAxis;
				this.CutOrdering = ((MOP3DSurface)mop).CutOrdering;
				this.MillingDirection = ((MOP3DSurface)mop).MillingDirection;
				this.LeadInMove = new LeadIn(((MOP3DSurface)mop).LeadInMove);
				this.BoundaryMethod = ((MOP3DSurface)mop).BoundaryMethod;
				this.BoundaryMargin = ((MOP3DSurface)mop).BoundaryMargin;
				this.BoundaryTaper = ((MOP3DSurface)mop).BoundaryTaper;
				this.ArcFitTolerance = ((MOP3DSurface)mop).ArcFitTolerance;
				this.RegionFillStyle = ((MOP3DSurface)mop).RegionFillStyle;
				this.DegenerateChecks = ((MOP3DSurface)mop).DegenerateChecks;
				this.DegenerateTolerance = ((MOP3DSurface)mop).DegenerateTolerance;
				this.PlaneSliceOnly = ((MOP3DSurface)mop).PlaneSliceOnly;
				this.StepoverFeedrate = new CBValue_StepoverFeedrate(((MOP3DSurface)mop).StepoverFeedrate);
			}
		}

		/// <summary>
		/// Pushes this template's settings onto mop, group by group, using the same type tests as
		/// CopyMOPToTemplate. Every value comes from this template, so a mop matching several
		/// groups gets the same value written for each shared setting, and the order of the groups
		/// does not change the result. The template itself is not modified. Nested objects are
		/// built anew for each operation.
		/// </summary>
		public void ApplyTemplateToMOP(MachineOp mop)
		{
			mop.CustomMOPFooter = this.CustomMOPFooter;
			mop.CustomMOPHeader = this.CustomMOPHeader;
			mop.CutFeedrate = this.CutFeedrate;
			mop.GCodeOrigin = this.GCodeOrigin;
			mop.GCodeOriginOffSet = this.GCodeOriginOffSet;
			mop.PlungeFeedrate = this.PlungeFeedrate;
			mop.ToolDiameter = this.ToolDiameter;
			mop.ToolNumber = this.ToolNumber;
			mop.ToolProfile = this.ToolProfile;
			mop.WorkPlane = this.WorkPlane;
			mop.MaxCrossoverDistance = this.MaxCrossoverDistance;
			// Skipped for operations that are not MOPFromGeometry, which then keep their own
			// clearance, spindle and roughing settings.
			if (mop is MOPFromGeometry)
			{
				((MOPFromGeometry)mop).ClearancePlane = this.ClearancePlane;
				((MOPFromGeometry)mop).DepthRelativeTo = this.DepthRelativeTo;
				((MOPFromGeometry)mop).SpindleDirection = this.SpindleDirection;
				((MOPFromGeometry)mop).SpindleSpeed = this.SpindleSpeed;
				((MOPFromGeometry)mop).RoughingClearance = this.RoughingClearance;
			}
			// The operation's InsideOutside is set from InsideOutside_Profile, the reverse of the
			// mapping in CopyMOPToTemplate.
			if (mop is MOPProfile)
			{
				((MOPProfile)mop).StockSurface = this.StockSurface;
				((MOPProfile)mop).TargetDepth = this.TargetDepth;
				((MOPProfile)mop).DepthIncrement = this.DepthIncrement;
				((MOPProfile)mop).FinalDepthIncrement = this.FinalDepthIncrement;
				((MOPProfile)mop).CutOrdering = this.CutOrdering;
				((MOPProfile)mop).CutWidth = this.CutWidth;
				((MOPProfile)mop).StepOver = this.StepOver;
				((MOPProfile)mop).InsideOutside = this.InsideOutside_Profile;
				((MOPProfile)mop).MillingDirection = this.MillingDirection;
				((MOPProfile)mop).HoldingTabs = new HoldingTabInfo(this.HoldingTabs, false);
				((MOPProfile)mop).LeadInMove = new LeadIn(this.LeadInMove);
				((MOPProfile)mop).SideProfile = new SideProfileInfo(this.SideProfile);
				((MOPProfile)mop).StepoverFeedrate = new CBValue_StepoverFeedrate(this.StepoverFeedrate);
			}
			// StockSurface, TargetDepth and similar values get the same template values as the
			// profile group, so matching both types gives one consistent result.
			if (mop is MOPPocket)
			{
				((MOPPocket)mop).StockSurface = this.StockSurface;
				((MOPPocket)mop).TargetDepth = this.TargetDepth;
				((MOPPocket)mop).DepthIncrement = this.DepthIncrement;
				((MOPPocket)mop).FinalDepthIncrement = this.FinalDepthIncrement;
				((MOPPocket)mop).CutOrdering = this.CutOrdering;
				((MOPPocket)mop).StepOver = this.StepOver;
				((MOPPocket)mop).MillingDirection = this.MillingDirection;
				((MOPPocket)mop).PocketingStyle = this.PocketingStyle;
				((MOPPocket)mop).LeadInMove = new LeadIn(this.LeadInMove);
				((MOPPocket)mop).FinishStepover = this.FinishStepover;
				((MOPPocket)mop).FinishStepoverAtTargetDepth = this.FinishStepoverAtTargetDepth;
				((MOPPocket)mop).StepoverFeedrate = new CBValue_StepoverFeedrate(this.StepoverFeedrate);
			}
			// Engrave operations receive only the target depth beyond the MachineOp settings.
			if (mop is MOPEngrave)
			{
				((MOPEngrave)mop).TargetDepth = this.TargetDepth;
			}
			// StockSurface and TargetDepth reach a drill operation from the same template values
			// the profile and pocket groups use.
			if (mop is MOPDrill)
			{
				((MOPDrill)mop).TargetDepth = this.TargetDepth;
				((MOPDrill)mop).StockSurface = this.StockSurface;
				((MOPDrill)mop).HoleDiameter = this.HoleDiameter;
				((MOPDrill)mop).DrillingMethod = this.DrillingMethod;
				((MOPDrill)mop).PeckDistance = this.PeckDistance;
				((MOPDrill)mop).Dwell = this.Dwell;
				((MOPDrill)mop).CustomScript = this.CustomScript;
			}
			// This test stands on its own here, so it runs whether or not the drill group did.
			if (mop is MOPBasRelief)
			{
				((MOPBasRelief)mop).MultiplePassIncrement = this.MultiplePassIncrement;
				((MOPBasRelief)mop).XStepover = this.XStepover;
				((MOPBasRelief)mop).YStepover = this.YStepover;
				((MOPBasRelief)mop).VolumeMin = this.VolumeMin;
				((MOPBasRelief)mop).VolumeMax = this.VolumeMax;
				((MOPBasRelief)mop).StartCorner = this.StartCorner;
				((MOPBasRelief)mop).CutDirection = this.CutDirection;
				((MOPBasRelief)mop).ProfileMethod = this.ProfileMethod;
				((MOPBasRelief)mop).BackStockSurface = this.BackStockSurface;
				((MOPBasRelief)mop).FlipAxis = this.FlipAxis;
			}
			// 3D surface operations receive the lead-in, boundary, culling and slicing options
			// from this group; a new LeadIn and stepover feedrate object is built for each call.
			if (mop is MOP3DSurface)
			{
				((MOP3DSurface)mop).DepthIncrement = this.DepthIncrement;
				((MOP3DSurface)mop).StepOver = this.StepOver;
				((MOP3DSurface)mop).Resolution = this.Resolution;
				((MOP3DSurface)mop).VolumeMin = this.VolumeMin;
				((MOP3DSurface)mop).VolumeMax = this.VolumeMax;
				((MOP3DSurface)mop).StartCorner = this.StartCorner;
				((MOP3DSurface)mop).Profile3DMethod = this.Profile3DMethod;
				((MOP3DSurface)mop).BackFaceCulling = this.BackFaceCulling;
				((MOP3DSurface)mop).BackFace = this.BackFace;
				((MOP3DSurface)mop).Mold = this.Mold;
				((MOP3DSurface)mop).Additive = this.Additive;
				((MOP3DSurface)mop).BackFaceZeroZ = this.BackFaceZeroZ;
				((MOP3DSurface)mop).FlipAxis = this.FlipAxis;
				((MOP3DSurface)mop).CutOrdering = this.CutOrdering;
				((MOP3DSurface)mop).MillingDirection = this.MillingDirection;
				((MOP3DSurface)mop).LeadInMove = new LeadIn(this.LeadInMove);
				((MOP3DSurface)mop).BoundaryMethod = this.BoundaryMethod;
				((MOP3DSurface)mop).BoundaryMargin = this.BoundaryMargin;
				((MOP3DSurface)mop).BoundaryTaper = this.BoundaryTaper;
				((MOP3DSurface)mop).ArcFitTolerance = this.ArcFitTolerance;
				((MOP3DSurface)mop).RegionFillStyle = this.RegionFillStyle;
				((MOP3DSurface)mop).DegenerateChecks = this.DegenerateChecks;
				((MOP3DSurface)mop).DegenerateTolerance = this.DegenerateTolerance;
				((MOP3DSurface)mop).PlaneSliceOnly = this.PlaneSliceOnly;
				((MOP3DSurface)mop).StepoverFeedrate = new CBValue_StepoverFeedrate(this.StepoverFeedrate);
			}
		}

		/// <summary>
		/// Returns Name when it has at least one character. For a null or empty Name it returns the
		/// result of StringDecoder.br instead, so the method never returns the empty name itself.
		/// </summary>
		public override string ToString()
		{
			if (this.Name == null || this.Name.Length == 0)
			{
				return StringDecoder.br("");
			}
			return this.Name;
		}
	}
}
