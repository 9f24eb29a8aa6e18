using System;
using System.Collections.Generic;

namespace ElroBex.CAD
{
	[Serializable]
	public class PolylineItemList : List<PolylineItem>
	{
		public PolylineItemList()
		{
		}

		public PolylineItemList(int capacity) : base(capacity)
		{
		}
	}
}
