using System;
using System.Collections.Generic;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// Loose straight edges, e.g. the boundary pieces of a surface.
	/// </summary>
	public class EdgeList : List<EdgeListItem>
	{
		public void Add(double x1, double y1, double z1, double x2, double y2, double z2)
		{
			Add(new EdgeListItem(new Line3F(new Point3F(x1, y1, z1), new Point3F(x2, y2, z2))));
		}

		/// <summary>
		/// An edge in the plane Z = 0.
		/// </summary>
		public void Add(double x1, double y1, double x2, double y2)
		{
			Add(x1, y1, 0.0, x2, y2, 0.0);
		}
	}
}
