/*
 * Holds a point with signed 16-bit X and Y coordinates.
 */
using System;

namespace Primitives
{
	struct ShortPoint
	{
		public Int16 X;
		public Int16 Y;
	}
}
