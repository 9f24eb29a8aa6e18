/*
 * Two int coordinates followed by a NativePayload that is marshalled inline as a struct.
 */
namespace Interop
{
	using ElroBex.Geom;
	using System.Runtime.InteropServices;
	using neNho0NPO65sdOQEN7;

	struct NativeLayoutInfo
	{
		public int X;
		public int Y;
		[MarshalAs(UnmanagedType.Struct)]
		public NativePayload Payload;
	}
}
