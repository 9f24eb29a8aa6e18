using System;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// One edge of an EdgeList. Edge is a field, so its end points can be changed in place.
	/// </summary>
	public class EdgeListItem
	{
		public Line3F Edge;

		public EdgeListItem(Line3F edge)
		{
			Edge = edge;
		}
	}
}
