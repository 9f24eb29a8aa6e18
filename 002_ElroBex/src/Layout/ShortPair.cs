using ElroBex.UI;
using ElroBex.Values;
using ElroBex.Geom;
using ElroBex.Drawing;

namespace Layout
{
	/// <summary>
	/// Holds two 16-bit signed values as one small value.
	/// </summary>
	internal struct ShortPair
	{
		public short First;

		public short Second;
	}
}
