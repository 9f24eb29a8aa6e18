using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using ElroBex.CAD;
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
			if (this._Tabs == null)
				return null;
			HoldingTabInfo info = this._HoldingTabs;
			double width = (info != null ? info.Width : 0.0) + this.ToolDiameter;
			double length = this._TabLength();
			Point3F p = view.ScreenToDrawing(new System.Drawing.PointF((float)screenPt.X, (float)screenPt.Y));
			foreach (HoldingTab tab in this._Tabs)
			{
				if (view.CADFile != null)
					tab._SetPoint(view.CADFile);
				if (!tab.Point.IsUndefined && tab._PointInTabArea((Point2F)p, Math.Max(width, 1E-6), Math.Max(length, 1E-6)))
					return tab;
			}
			return null;
		}

		/// <summary>
		/// The length of a tab across the cut: over the whole width the tool sweeps.
		/// </summary>
		internal double _TabLength()
		{
			return 2.0 * (this.ToolDiameter + this._CutWidth + this.RoughingClearance);
		}

		/// <summary>
		/// Profiles each entity inside or outside (an open one on the side it turns to, taken as
		/// closed: outside is the right of its direction when it turns counter-clockwise), the
		/// tool radius away, at each depth pass; a cut width adds passes further out. Holding tabs
		/// are cut into every pass, then the lead-in is put in front.
		/// </summary>
		public override void GenerateToolpaths(CADFile cadfile)
		{
			this.EvaluateCBValue("HoldingTabs");
			HoldingTabInfo info = this._HoldingTabs;
			if (info != null && (info.TabMethod == TabMethodOption.Automatic || info.TabMethod == TabMethodOption.AutomaticInner || info.TabMethod == TabMethodOption.AutomaticOuter))
				info._PlaceTabs(this, cadfile);
			bool useTabs = info != null && info.TabMethod != TabMethodOption.None && this._Tabs != null && this._Tabs.Count > 0;
			if (useTabs)
			{
				foreach (HoldingTab tab in this._Tabs)
					tab._SetPoint(cadfile);
			}

			double radius = this.ToolDiameter / 2.0 + this.RoughingClearance;
			double step = this._StepOver * this.ToolDiameter;
			List<double> widths = new List<double>();
			if (this._CutWidth > 0.0 && step > 0.0)
			{
				for (double w = this._CutWidth; w > 1E-9; w -= step)
					widths.Add(w);
			}
			widths.Add(0.0);

			List<List<Polyline>> outlines = new List<List<Polyline>>();
			foreach (Polyline g in this._GetGeometry(cadfile))
			{
				double side = this._InsideOutside == InsideOutsideOptions.Outside ? 1.0 : -1.0;
				if (g.Direction == RotationDirection.CW)
					side = -side;
				List<Polyline> rings = new List<Polyline>();
				foreach (double w in widths)
				{
					Polyline tp = radius + w > 0.0 ? PolylineUtils.OffsetPolyline(g, side * (radius + w)) : new Polyline(g);
					if (tp == null || tp.Points.Count < 2)
						continue;
					if (tp.Closed && this._MillingDirection != MillingDirectionOptions.Mixed)
					{
						// conventional milling with a clockwise spindle runs round an outside
						// counter-clockwise, round an inside clockwise; climb the other way
						bool ccw = (this._InsideOutside == InsideOutsideOptions.Outside) == (this._MillingDirection == MillingDirectionOptions.Conventional);
						if ((tp.Direction == RotationDirection.CCW) != ccw)
							tp.Reverse();
					}
					tp.ID = g.Closed ? 0 : -1;
					rings.Add(tp);
				}
				outlines.Add(rings);
			}

			List<double> levels = _DepthLevels(this._StockSurface, this._TargetDepth, this._DepthIncrement, this._FinalDepthIncrement);
			List<Polyline> result = new List<Polyline>();
			if (this._CutOrdering == CutOrderingOption.DepthFirst)
			{
				foreach (List<Polyline> rings in outlines)
					foreach (double z in levels)
						foreach (Polyline ring in rings)
							result.Add(this._Pass(ring, z, useTabs, info));
			}
			else
			{
				foreach (double z in levels)
					foreach (List<Polyline> rings in outlines)
						foreach (Polyline ring in rings)
							result.Add(this._Pass(ring, z, useTabs, info));
			}
			this._SetToolpaths(result);
		}

		/// <summary>
		/// One pass of a toolpath at height z, with the tabs and the lead-in.
		/// </summary>
		private Polyline _Pass(Polyline ring, double z, bool useTabs, HoldingTabInfo info)
		{
			Polyline tp = _AtZ(ring, z);
			tp.ID = ring.ID;
			if (useTabs && z < this._TargetDepth + info.Height)
			{
				double w = info.Width, l = this._TabLength(), d = this.ToolDiameter;
				switch (info.TabStyle)
				{
					case HoldingTabStyles.Triangle:
						new _TabPatternList<_TriangleTabIntersectionPattern>(this._Tabs, tp, w, l, d).BuildAndApplyPattern(this._TargetDepth, info.Height, false);
						break;
					case HoldingTabStyles.Skip:
						new _TabPatternList<_SkipTabIntersectionPattern>(this._Tabs, tp, w, l, d).BuildAndApplyPattern(this._TargetDepth, info.Height, false);
						break;
					default:
						new _TabPatternList<_SquareTabIntersectionPattern>(this._Tabs, tp, w, l, d).BuildAndApplyPattern(this._TargetDepth, info.Height, false);
						break;
				}
			}
			return _WithLeadIn(this._LeadInMove, tp, this.CutFeedrate, this._StockSurface, this._DepthIncrement, this._TargetDepth);
		}
	}
}
