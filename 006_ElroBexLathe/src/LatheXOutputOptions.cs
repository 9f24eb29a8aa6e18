/*
 * Two-value enum selecting whether lathe X coordinates are output as diameter or radius.
 */
using System.ComponentModel;
using ElroBex.CAD;
using ElroBex.Geom;
using System.Windows.Forms;

namespace ElroBexLathe
{
	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum LatheXOutputOptions
	{
		Diameter,
		Radius,
	}
}
