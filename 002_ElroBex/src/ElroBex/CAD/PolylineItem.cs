using System;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// One vertex of a polyline. Bulge is tan(sweep/4) of the segment to the next vertex:
	/// 0 straight, negative clockwise.
	/// </summary>
	[Serializable]
	public class PolylineItem
	{
		public Point3F Point;
		public double Bulge;

		public PolylineItem()
		{
		}

		public PolylineItem(Point3F p)
		{
			Point = p;
		}

		public PolylineItem(Point3F p, double bulge)
		{
			Point = p;
			Bulge = bulge;
		}

		public PolylineItem(double x, double y, double z, double bulge)
		{
			Point = new Point3F(x, y, z);
			Bulge = bulge;
		}

		public PolylineItem(PolylineItem src)
		{
			Point = src.Point;
			Bulge = src.Bulge;
		}
	}
}
