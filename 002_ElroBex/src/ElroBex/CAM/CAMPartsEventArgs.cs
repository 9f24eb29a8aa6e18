using System;
using System.Collections.Generic;

namespace ElroBex.CAM
{
	/// <summary>
	/// The parts a CAMPartsEventHandler event is about.
	/// </summary>
	public class CAMPartsEventArgs : EventArgs
	{
		private List<CAMPart> _Parts;

		public CAMPartsEventArgs(List<CAMPart> parts)
		{
			this._Parts = parts;
		}

		public List<CAMPart> Parts
		{
			get
			{
				return this._Parts;
			}
		}
	}
}
