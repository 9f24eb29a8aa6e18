using System;
using System.ComponentModel;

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
	}
}
