/*
 * Pairs two 16-bit signed coordinates, X and Y, in a small value type.
 */
namespace App.Coordinates
{
	internal struct ShortPoint
	{
		public short X;

		public short Y;
	}
}
