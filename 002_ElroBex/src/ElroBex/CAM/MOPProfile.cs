using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using ElroBex.Geom;
using ElroBex.UI;
using ElroBex.Values;

namespace ElroBex.CAM
{
	/// <summary>
	/// 2.5D profile: cuts along the entities, inside or outside, in depth passes, with holding
	/// tabs. The undo buffer records _Tabs and _HoldingTabs by field name.
	/// </summary>
	[Serializable]
	public class MOPProfile : MOPFromGeometry
	{
		private double _StockSurface;

		private double _TargetDepth;

		private double _DepthIncrement = 1.0;

		private double _FinalDepthIncrement;

		private double _CutWidth;

		private double _StepOver = 0.4;

		private CutOrderingOption _CutOrdering = CutOrderingOption.DepthFirst;

		private InsideOutsideOptions _InsideOutside = InsideOutsideOptions.Outside;

		private MillingDirectionOptions _MillingDirection;

		private LeadIn _LeadInMove = new LeadIn();

		private SideProfileInfo _SideProfile = new SideProfileInfo();

		private CBValue_StepoverFeedrate _StepoverFeedrate = CBValue_StepoverFeedrate.DefaultFeedrate;

		private CBValue<HoldingTabInfo> _HoldingTabs = new CBValue<HoldingTabInfo>();

		private List<HoldingTab> _Tabs;

		public MOPProfile()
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
		/// The tab settings; never null, in the Default state until set.
		/// </summary>
		public CBValue<HoldingTabInfo> HoldingTabs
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
		/// The tabs placed on this profile, or null when none were ever placed.
		/// </summary>
		[Browsable(false)]
		public List<HoldingTab> Tabs
		{
			get
			{
				return this._Tabs;
			}
			set
			{
				this._Tabs = value;
			}
		}

		/// <summary>
		/// The tab of this profile under the given screen point of the view, or null.
		/// </summary>
		public HoldingTab ScreenPointInHoldingTab(ICADView view, Point2F screenPt)
		{
			throw new NotImplementedException();
		}
	}
}
