using System;
using ElroBex.CAD;

namespace ElroBex.CAM
{
	/// <summary>
	/// One toolpath of a sequence, cut ZOffset above or below where it lies.
	/// </summary>
	[Serializable]
	public class ToolpathSequenceItem
	{
		private Polyline _Toolpath;

		private double _ZOffset;

		public ToolpathSequenceItem()
		{
		}

		public ToolpathSequenceItem(Polyline toolpath, double zoffset)
		{
			this._Toolpath = toolpath;
			this._ZOffset = zoffset;
		}

		public Polyline Toolpath
		{
			get
			{
				return this._Toolpath;
			}
			set
			{
				this._Toolpath = value;
			}
		}

		public double ZOffset
		{
			get
			{
				return this._ZOffset;
			}
			set
			{
				this._ZOffset = value;
			}
		}
	}
}
