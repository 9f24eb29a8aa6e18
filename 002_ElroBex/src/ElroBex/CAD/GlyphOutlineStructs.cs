/*
 * Declares managed copies of the Win32 GDI structures of the same names, used to marshal TrueType
 * glyph outlines. These are fixed-point numbers, points, a 2x2 transform, glyph metrics, and the
 * headers of polygon and curve records.
 */
using System.Runtime.InteropServices;

namespace ElroBex.CAD
{
	/// <summary>
	/// Fields keep the native order because the struct is marshalled with default sequential
	/// layout.
	/// </summary>
	internal struct FIXED
	{
		public short fract;
		public short value;
	}

	internal struct POINTFX
	{
		[MarshalAs(UnmanagedType.Struct)]
		public FIXED x;
		[MarshalAs(UnmanagedType.Struct)]
		public FIXED y;
	}

	internal struct MAT2
	{
		[MarshalAs(UnmanagedType.Struct)]
		public FIXED eM11;
		[MarshalAs(UnmanagedType.Struct)]
		public FIXED eM12;
		[MarshalAs(UnmanagedType.Struct)]
		public FIXED eM21;
		[MarshalAs(UnmanagedType.Struct)]
		public FIXED eM22;
	}

	internal struct GLYPHMETRICS
	{
		public int gmBlackBoxX;
		public int gmBlackBoxY;
		[MarshalAs(UnmanagedType.Struct)]
		public POINTFX gmptGlyphOrigin;
		public short gmCellIncX;
		public short gmCellIncY;
	}

	internal struct TTPOLYGONHEADER
	{
		/// <summary>
		/// In the native buffer, cb is the byte length of this polygon record including its curves.
		/// </summary>
		public int cb;
		public int dwType;
		[MarshalAs(UnmanagedType.Struct)]
		public POINTFX pfxStart;
	}

	internal struct TTPOLYCURVEHEADER
	{
		public short wType;
		/// <summary>
		/// cpfx is the number of POINTFX points that follow this header.
		/// </summary>
		public short cpfx;
	}
}
