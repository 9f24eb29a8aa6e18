using System;
using System.Collections.Generic;
using System.ComponentModel;
using ElroBex.CAD;

namespace ElroBex.CAM
{
	/// <summary>
	/// Engrave: cuts along the entities at the target depth.
	/// </summary>
	[Serializable]
	public class MOPEngrave : MOPFromGeometry
	{
		private double _TargetDepth;

		public MOPEngrave()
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

		/// <summary>
		/// Cuts along each entity as drawn, at the target depth.
		/// </summary>
		public override void GenerateToolpaths(CADFile cadfile)
		{
			List<Polyline> result = new List<Polyline>();
			foreach (Polyline g in this._GetGeometry(cadfile))
				result.Add(_AtZ(g, this._TargetDepth));
			this._SetToolpaths(result);
		}
	}
}
