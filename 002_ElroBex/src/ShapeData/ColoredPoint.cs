/*
 * A labeled 3D point with a color that defaults to white until a caller sets one.
 */
using ElroBex.Geom;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace ShapeData
{
	internal class ColoredPoint
	{
		public string Label;

		public Color Color = Color.White;

		public Point3F Location;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ColoredPoint()
		{
		}
	}
}
