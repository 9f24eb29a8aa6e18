using System;
using ElroBex.UI;

namespace ElroBex.CAD
{
	/// <summary>
	/// Region creation and the Fill Region menu.
	/// </summary>
	public static class RegionUtils
	{
		public static void InsertRegionFromGeometry(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void RegionFill_InsideOffset(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void RegionFill_OutsideOffset(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void RegionFill_InsideOutsideOffset(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void RegionFill_HorizontalHatch(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void RegionFill_VerticalHatch(ICADView view)
		{
			throw new NotImplementedException();
		}
	}
}
