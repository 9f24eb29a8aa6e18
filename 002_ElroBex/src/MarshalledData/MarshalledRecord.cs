using System;
using System.Runtime.InteropServices;

namespace MarshalledData
{
	/// <summary>
	/// Pairs an index and a count with a native structure marshalled inline.
	/// </summary>
	internal struct MarshalledRecord
	{
		public int Index;

		public int Count;

		[MarshalAs(UnmanagedType.Struct)]
		public NativeStructure Native;
	}
}
