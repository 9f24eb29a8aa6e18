/*
 * Holds two 16-bit signed values, kept in declaration order in memory.
 */
using System.Runtime.InteropServices;

namespace Primitives
{
	[StructLayout(LayoutKind.Sequential)]
	internal struct ShortPair
	{
		public short FirstValue;

		public short SecondValue;
	}
}
