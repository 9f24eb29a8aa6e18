/*
 * Plain data holding a label, a weight, an angle, an origin and a direction.
 */
using ElroBex.Geom;
using ElroBex.Util;

class PlacementData
{
	public string Label;
	public float Weight;
	public float Angle;
	public Point3F Origin = new Point3F();
	public Point3F Direction = new Point3F();
}
