using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace ElroBex.CAM
{
	/// <summary>
	/// Pocket: clears the area inside the entities in depth passes.
	/// </summary>
	[Serializable]
	public class MOPPocket : MOPFromGeometry
	{
		private double _StockSurface;

		private double _TargetDepth;

		private double _DepthIncrement = 1.0;

		private double _FinalDepthIncrement;

		private double _StepOver = 0.4;

		private double _FinishStepover;

		private CutOrderingOption _CutOrdering = CutOrderingOption.DepthFirst;

		private MillingDirectionOptions _MillingDirection;

		private PocketingStyles _PocketingStyle;

		private LeadIn _LeadInMove = new LeadIn();

		private bool _FinishStepoverAtTargetDepth;

		private CBValue_StepoverFeedrate _StepoverFeedrate = CBValue_StepoverFeedrate.DefaultFeedrate;

		public MOPPocket()
		{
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
	}
}
