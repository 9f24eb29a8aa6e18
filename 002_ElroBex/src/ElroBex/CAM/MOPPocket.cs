using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using ElroBex.CAD;
using ElroBex.Geom;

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

		/// <summary>
		/// Clears each closed outline by offsets inwards, one tool step over apart, from the middle
		/// out to the finish pass the tool radius inside the edge, at each depth pass. Outlines
		/// lying inside another are islands: rings that would run into one are left out.
		/// </summary>
		public override void GenerateToolpaths(CADFile cadfile)
		{
			double radius = this.ToolDiameter / 2.0 + this.RoughingClearance;
			double step = this._StepOver * this.ToolDiameter;
			if (step <= 0.0)
				step = this.ToolDiameter > 0.0 ? this.ToolDiameter : 1.0;
			List<Polyline> geometry = this._GetGeometry(cadfile).FindAll(g => g.Closed);
			List<Polyline> islands = new List<Polyline>();
			List<Polyline> pockets = new List<Polyline>();
			foreach (Polyline g in geometry)
			{
				Polyline outer = geometry.Find(o => o != g && o.PointInside((Point2F)g.FirstPoint));
				if (outer != null)
				{
					Polyline island = PolylineUtils.OffsetPolyline(g, (g.Direction == RotationDirection.CW ? -1.0 : 1.0) * radius);
					if (island != null)
						islands.Add(island);
				}
				else
					pockets.Add(g);
			}

			List<double> levels = _DepthLevels(this._StockSurface, this._TargetDepth, this._DepthIncrement, this._FinalDepthIncrement);
			List<List<Polyline>> rings = new List<List<Polyline>>();
			List<Polyline> finish = new List<Polyline>();
			foreach (Polyline g in pockets)
			{
				double inward = g.Direction == RotationDirection.CW ? 1.0 : -1.0;
				double area = Math.Abs(g.SignedArea());
				Polyline edge = radius > 0.0 ? PolylineUtils.OffsetPolyline(g, inward * radius) : new Polyline(g);
				finish.Add(this._FinishStepover > 0.0 && (radius > 0.0 ? this._InsideAndClear(edge, g, area, islands) : this._Clear(edge, islands)) ? edge : null);
				List<Polyline> list = new List<Polyline>();
				double d = radius + Math.Max(this._FinishStepover, 0.0);
				for (int guard = 0; guard < 10000; guard++, d += step)
				{
					// a pocket that narrows in the middle splits into several rings
					List<Polyline> found = new List<Polyline>();
					foreach (Polyline r in d > 0.0 ? PolylineUtils.OffsetPolylines(g, inward * d) : new Polyline[] { new Polyline(g) })
					{
						if (d > 0.0 ? !this._InsideAndClear(r, g, area, islands) : !this._Clear(r, islands))
							continue;
						if (this._MillingDirection != MillingDirectionOptions.Mixed && (r.Direction == RotationDirection.CW) != (this._MillingDirection == MillingDirectionOptions.Conventional))
							r.Reverse();
						found.Add(r);
					}
					if (found.Count == 0)
						break;
					list.AddRange(found);
				}
				list.Reverse();
				rings.Add(list);
			}

			List<Polyline> result = new List<Polyline>();
			if (this._CutOrdering == CutOrderingOption.DepthFirst)
			{
				for (int k = 0; k < rings.Count; k++)
					foreach (double z in levels)
						this._AddPasses(result, rings[k], finish[k], z);
			}
			else
			{
				foreach (double z in levels)
					for (int k = 0; k < rings.Count; k++)
						this._AddPasses(result, rings[k], finish[k], z);
			}
			this._SetToolpaths(result);
		}

		private void _AddPasses(List<Polyline> result, List<Polyline> rings, Polyline finish, double z)
		{
			for (int i = 0; i < rings.Count; i++)
			{
				Polyline tp = _AtZ(rings[i], z);
				result.Add(i == 0 ? _WithLeadIn(this._LeadInMove, tp, this.CutFeedrate, this._StockSurface, this._DepthIncrement, this._TargetDepth) : tp);
			}
			if (finish != null && (!this._FinishStepoverAtTargetDepth || z == this._TargetDepth))
				result.Add(_AtZ(finish, z));
		}

		/// <summary>
		/// True when the ring is a real inward offset of the outline (same sense, smaller, inside
		/// it) clear of every island.
		/// </summary>
		private bool _InsideAndClear(Polyline r, Polyline outline, double area, List<Polyline> islands)
		{
			if (r == null || r.Points.Count < 2 || r.Direction != outline.Direction || Math.Abs(r.SignedArea()) >= area)
				return false;
			foreach (PolylineItem pi in r.Points)
			{
				if (!outline.PointInside((Point2F)pi.Point))
					return false;
			}
			return this._Clear(r, islands);
		}

		/// <summary>
		/// True when the ring keeps out of every island.
		/// </summary>
		private bool _Clear(Polyline r, List<Polyline> islands)
		{
			foreach (Polyline island in islands)
			{
				if (island.PointInside((Point2F)r.FirstPoint) || Polyline.PolylineIntersections(r, island, 1E-9).Length > 0)
					return false;
			}
			return true;
		}
	}
}
