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
	/// 3D profile: machines the surfaces of the entities by scanlines or waterlines.
	/// </summary>
	[Serializable]
	public class MOP3DSurface : MOPFromGeometry
	{
		private double _DepthIncrement = 1.0;

		private double _StepOver = 0.4;

		private double _Resolution = 0.2;

		private double _BackFaceZeroZ;

		private double _BoundaryMargin;

		private double _BoundaryTaper;

		private double _ArcFitTolerance;

		private double _DegenerateTolerance = 0.0001;

		private Point3F _VolumeMin = new Point3F(0.0, 0.0, 0.0);

		private Point3F _VolumeMax = new Point3F(0.0, 0.0, 0.0);

		private Corner _StartCorner = Corner.BottomLeft;

		private Profile3DMethods _Profile3DMethod = Profile3DMethods.Horizontal;

		private bool _BackFaceCulling = true;

		private bool _BackFace;

		private bool _Additive;

		private bool _Mold;

		private bool _DegenerateChecks;

		private bool _PlaneSliceOnly;

		private FlipAxisOption _FlipAxis = FlipAxisOption.X;

		private CutOrderingOption _CutOrdering = CutOrderingOption.DepthFirst;

		private MillingDirectionOptions _MillingDirection;

		private LeadIn _LeadInMove = new LeadIn();

		private BoundaryMethods _BoundaryMethod;

		private RegionFillStyles _RegionFillStyle = RegionFillStyles.InsideOutsideOffsets;

		private CBValue_StepoverFeedrate _StepoverFeedrate = CBValue_StepoverFeedrate.DefaultFeedrate;

		public MOP3DSurface()
		{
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

		[DefaultValue(false), Category("Options"), Description("For waterline machining methods, if True, then do simple plane slicing only.\r\nWARNING! If true, overhangs will not be detected.")]
		public bool PlaneSliceOnly
		{
			get
			{
				return this._PlaneSliceOnly;
			}
			set
			{
				this._PlaneSliceOnly = value;
			}
		}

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
		/// Profiles the surfaces among the entities: Horizontal and Vertical run to and fro
		/// over the height grid of Scanline3DBuffer (the tool radius compensated), one step over
		/// apart, at each depth pass down to the surface; the waterline methods follow the
		/// contours SurfaceSlicer cuts at each depth increment, the tool radius outside.
		/// </summary>
		public override void GenerateToolpaths(CADFile cadfile)
		{
			List<Entity> surfaces = new List<Entity>();
			List<SurfaceBSP> bsps = new List<SurfaceBSP>();
			Point3F min = new Point3F(double.MaxValue, double.MaxValue, double.MaxValue);
			Point3F max = new Point3F(double.MinValue, double.MinValue, double.MinValue);
			foreach (int id in this.PrimitiveIds)
			{
				Surface surface = cadfile.FindPrimitive(id) as Surface;
				if (surface == null)
					continue;
				surfaces.Add(surface);
				bsps.Add(new SurfaceBSP(surface, this._BackFaceCulling));
				surface.GetExtrema(ref min, ref max, true);
			}
			List<Polyline> result = new List<Polyline>();
			if (surfaces.Count == 0)
			{
				this._SetToolpaths(result);
				return;
			}
			if (!this._VolumeMin.Equals(this._VolumeMax))
			{
				min = this._VolumeMin;
				max = this._VolumeMax;
			}
			double radius = this.ToolDiameter / 2.0;
			if (this._Profile3DMethod == Profile3DMethods.WaterlineRough || this._Profile3DMethod == Profile3DMethods.WaterlineFinish)
			{
				double step = this._DepthIncrement > 0.0 ? this._DepthIncrement : max.Z - min.Z;
				foreach (Entity e in surfaces)
				{
					SurfaceSlicing.SurfaceSlicer slicer = new SurfaceSlicing.SurfaceSlicer((Surface)e, max.Z, min.Z, step, min, max);
					slicer.GenerateContours();
					for (int k = 0; k < slicer.ZLevels.Length; k++)
					{
						if (slicer.FinalContours[k] == null)
							continue;
						foreach (ShapeListItem item in slicer.FinalContours[k])
						{
							Polyline contour = item.Shape as Polyline;
							if (contour == null || contour.Points.Count < 2)
								continue;
							Polyline tp = radius > 0.0 ? PolylineUtils.OffsetPolyline(contour, (contour.Direction == RotationDirection.CW ? -1.0 : 1.0) * (radius + this.RoughingClearance)) : contour;
							if (tp != null)
								result.Add(_WithLeadIn(this._LeadInMove, _AtZ(tp, slicer.ZLevels[k]), this.CutFeedrate, max.Z, this._DepthIncrement, min.Z));
						}
					}
				}
				this._SetToolpaths(result);
				return;
			}

			bool horizontal = this._Profile3DMethod == Profile3DMethods.Horizontal;
			double res = this._Resolution > 0.0 ? this._Resolution : 0.2;
			double over = this._StepOver * this.ToolDiameter > 0.0 ? this._StepOver * this.ToolDiameter : res;
			double xstep = horizontal ? res : over, ystep = horizontal ? over : res;
			int cx = Math.Max(1, (int)Math.Ceiling((max.X - min.X) / xstep));
			int cy = Math.Max(1, (int)Math.Ceiling((max.Y - min.Y) / ystep));
			Scanline3DBuffer buffer = new Scanline3DBuffer(cx, cy, xstep, ystep, min, max, new Point2F(0.0, 0.0), min.Z - 1.0, max.Z + 1.0,
				this.RoughingClearance, this._Mold, this._BackFaceZeroZ, surfaces, bsps);
			buffer.BuildBuffer();
			if (radius > 0.0)
			{
				// the cells under the cutter, with the height of its profile above the tip
				List<System.Drawing.Point> cells = new List<System.Drawing.Point>();
				List<double> heights = new List<double>();
				int nx = (int)Math.Ceiling(radius / xstep), ny = (int)Math.Ceiling(radius / ystep);
				for (int dy = -ny; dy <= ny; dy++)
				{
					for (int dx = -nx; dx <= nx; dx++)
					{
						double dist = Math.Sqrt(dx * xstep * dx * xstep + dy * ystep * dy * ystep);
						if (dist > radius)
							continue;
						cells.Add(new System.Drawing.Point(dx, dy));
						heights.Add(radius - Math.Sqrt(radius * radius - dist * dist));
					}
				}
				buffer.ToolRadiusCompensation(this.ToolDiameter, this.ToolProfile, this._Profile3DMethod, cells.ToArray(), heights.ToArray());
			}
			List<double> levels = _DepthLevels(max.Z, min.Z, this._DepthIncrement, 0.0);
			int lines = horizontal ? cy + 1 : cx + 1, along = horizontal ? cx + 1 : cy + 1;
			foreach (double level in levels)
			{
				for (int n = 0; n < lines; n++)
				{
					Polyline tp = new Polyline();
					for (int m = 0; m < along; m++)
					{
						int k = n % 2 == 0 ? m : along - 1 - m;
						int ix = horizontal ? k : n, iy = horizontal ? n : k;
						double x = Math.Min(min.X + ix * xstep, max.X), y = Math.Min(min.Y + iy * ystep, max.Y);
						tp.Add(new Point3F(x, y, Math.Max(buffer.GetZ(ix, iy), level)));
					}
					tp.ID = -1;
					result.Add(n == 0 ? _WithLeadIn(this._LeadInMove, tp, this.CutFeedrate, max.Z, this._DepthIncrement, min.Z) : tp);
				}
			}
			this._SetToolpaths(result);
		}
	}
}
