using System;

namespace ElroBex.CAD
{
	/// <summary>
	/// What ShapeList.GetIntersections records for one crossing point.
	/// </summary>
	public class ShapeIntersection
	{
	}
}
