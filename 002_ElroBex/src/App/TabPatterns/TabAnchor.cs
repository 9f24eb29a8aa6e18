/*
 * Holds one anchor point of a tab pattern. The copy constructor copies every field, so a copy can
 * take a new height without changing the anchor it came from.
 */
using ElroBex.Geom;

namespace App.TabPatterns
{
	class TabAnchor
	{
		public Point3F Location = Point3F.Undefined;
		public double Position;
		public double Height;
		public double Distance;
		public Line2F Segment = Line2F.Undefined;

		public TabAnchor ()
		{
		}

		public TabAnchor (TabAnchor source)
		{
			Location = source.Location;
			Position = source.Position;
			Height = source.Height;
			Distance = source.Distance;
			Segment = source.Segment;
		}
	}
}
