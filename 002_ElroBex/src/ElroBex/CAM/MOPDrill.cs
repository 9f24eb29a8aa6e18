using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using ElroBex.CAD;
using ElroBex.Geom;

namespace ElroBex.CAM
{
	/// <summary>
	/// Drill: drills a hole at each point of the entities.
	/// </summary>
	[Serializable]
	public class MOPDrill : MOPFromGeometry
	{
		private double _TargetDepth;

		private double _StockSurface;

		private double _HoleDiameter;

		private double _PeckDistance;

		private double _Dwell;

		private DrillingMethods _DrillingMethod;

		private string _CustomScript = string.Empty;

		[NonSerialized]
		private Point3FArray _Holes;

		public MOPDrill()
		{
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
		/// The hole positions taken from the entities, or null when there are none.
		/// </summary>
		public Point3FArray GetPointList()
		{
			return this._Holes != null && this._Holes.Count > 0 ? this._Holes : null;
		}

		/// <summary>
		/// A plunge from the stock surface to the target depth at each hole: the points of point
		/// lists and the centres of circles and arcs.
		/// </summary>
		public override void GenerateToolpaths(CADFile cadfile)
		{
			Point3FArray holes = new Point3FArray();
			foreach (int id in this.PrimitiveIds)
			{
				Entity e = cadfile.FindPrimitive(id);
				if (e is PointList)
				{
					foreach (Point3F p in ((PointList)e).Points)
						holes.Add(p * e.Transform);
				}
				else if (e is Circle)
					holes.Add(((Circle)e).Point * e.Transform);
				else if (e is Arc)
					holes.Add(((Arc)e).Point * e.Transform);
			}
			this._Holes = holes;
			List<Polyline> result = new List<Polyline>();
			foreach (Point3F p in holes)
			{
				Polyline plunge = new Polyline();
				plunge.Add(new Point3F(p.X, p.Y, this._StockSurface));
				plunge.Add(new Point3F(p.X, p.Y, this._TargetDepth));
				result.Add(plunge);
			}
			this._SetToolpaths(result);
		}
	}
}
