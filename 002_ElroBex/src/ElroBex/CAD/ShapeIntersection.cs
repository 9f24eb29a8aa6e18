using System;
using System.Collections.Generic;

namespace ElroBex.CAD
{
	/// <summary>
	/// What ShapeList.GetIntersections records for one crossing point.
	/// </summary>
	public class ShapeIntersection
	{
		/// <summary>Indexes (in the list) of the shapes through the point.</summary>
		public List<int> Shapes = new List<int>();
	}
}
