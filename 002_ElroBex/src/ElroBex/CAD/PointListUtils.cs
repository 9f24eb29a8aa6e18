using System;

namespace ElroBex.CAD
{
	/// <summary>
	/// Draw > Points menu: point lists made from geometry or read from a text file.
	/// </summary>
	public static class PointListUtils
	{
		public static void InsertPointlistFromGeometry()
		{
			throw new NotImplementedException();
		}

		public static void InsertPointlistFromGeometrySteps()
		{
			throw new NotImplementedException();
		}

		public static void InsertPointlistFillGeometry(bool offset)
		{
			throw new NotImplementedException();
		}

		public static void CreatePointlistFromCenters()
		{
			throw new NotImplementedException();
		}

		public static void CreatePointlistFromExtrema()
		{
			throw new NotImplementedException();
		}

		public static void InsertPointListFromTextFile()
		{
			throw new NotImplementedException();
		}
	}
}
