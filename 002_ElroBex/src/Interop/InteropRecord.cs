/*
 * Sequential, Unicode-charset layout that fixes the field order for native marshalling, with the
 * Header block marshalled inline as a struct.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Interop
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	struct InteropRecord
	{
		public Int32 ItemCount;
		public Int32 ItemSize;
		[MarshalAs(UnmanagedType.Struct)]
		public NativeTypes.NativeBlock Header;
		public Int16 Kind;
		public Int16 Version;
	}
}
