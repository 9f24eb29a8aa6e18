using System;
using System.Collections.Generic;

namespace ElroBex.CAM
{
	/// <summary>
	/// The toolpaths of an operation and the order they are cut in (indexes into Toolpaths).
	/// </summary>
	[Serializable]
	public class ToolpathSequence
	{
		private List<ToolpathSequenceItem> _Toolpaths = new List<ToolpathSequenceItem>();

		private List<int> _CutOrder = new List<int>();

		public ToolpathSequence()
		{
		}

		public List<ToolpathSequenceItem> Toolpaths
		{
			get
			{
				return this._Toolpaths;
			}
		}

		public List<int> CutOrder
		{
			get
			{
				return this._CutOrder;
			}
		}
	}
}
