using System;

namespace ElroBex.CAD
{
	/// <summary>
	/// Sizes of the drawing units.
	/// </summary>
	public static class Unit
	{
		/// <summary>
		/// The size of one unit in millimetres; Unknown counts as millimetres.
		/// </summary>
		public static double GetFactor(Units u)
		{
			switch (u)
			{
				case Units.Inches:
					return 25.4;
				case Units.Centimeters:
					return 10.0;
				case Units.Meters:
					return 1000.0;
				case Units.Thousandths:
					return 0.0254;
				default:
					return 1.0;
			}
		}
	}
}
