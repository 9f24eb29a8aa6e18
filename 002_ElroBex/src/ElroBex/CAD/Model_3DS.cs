using System;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// 3DS Format B-mesh file
	/// </summary>
	internal struct _3ds_face
	{
		public int a,b,c;
	}

	/// <summary>
	/// length is a 32-bit unsigned value, so it tops out at 4294967295, while start and end are
	/// 64-bit.
	/// </summary>
	internal struct _3ds_chunk
	{
		public UInt16 tag;
		public UInt32 length;
		public Int64 start;
		public Int64 end;
	}
}
