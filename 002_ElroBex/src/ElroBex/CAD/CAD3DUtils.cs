using System;
using ElroBex.UI;

namespace ElroBex.CAD
{
	/// <summary>
	/// Surfaces built from regions: extrude, extrude solid, fill, and the meshes STEP import uses.
	/// </summary>
	public static class CAD3DUtils
	{
		public static void Extrude(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void ExtrudeSolid(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void RegionsToSurface(ICADView view)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Flat triangle mesh of the region in its own XY plane.
		/// </summary>
		public static Surface RegionToSurface(Region r, double resolution)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Meshes the region over the box x0..x1, y0..y1 with grid lines every stepX / stepY (0 for
		/// none); the points stay in region coordinates for the caller to map.
		/// </summary>
		public static Surface RegionToCylinderSurface(Region r, double resolution, double x0, double x1, double y0, double y1, double stepX, double stepY)
		{
			throw new NotImplementedException();
		}
	}
}
