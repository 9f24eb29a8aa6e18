/*
 * Plain value record pairing start and end offsets with a flags word and a kind code.
 */
using System;

namespace BinaryRecords
{
	internal struct BinaryEntry
	{
		public long StartOffset;

		public long EndOffset;

		public uint Flags;

		public ushort Kind;
	}
}
