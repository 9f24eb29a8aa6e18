using System;

namespace ElroBex.CAD
{
	/// <summary>
	/// Draw > Surface menu: surfaces read from mesh, bitmap or text files.
	/// </summary>
	public static class SurfaceUtils
	{
		public static void InsertSurfaceFromSTL()
		{
			throw new NotImplementedException();
		}

		public static void InsertSurfaceFromBitmap()
		{
			throw new NotImplementedException();
		}

		public static void InsertSurfaceFromTextFile()
		{
			throw new NotImplementedException();
		}
	}
}
