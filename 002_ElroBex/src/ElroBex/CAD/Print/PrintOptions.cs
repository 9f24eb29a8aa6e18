/*
 * Declares the page orientation and colour choices for printing a drawing. Both are enums whose
 * Description texts are shown through the attached converter.
 */
using System.ComponentModel;
using ElroBex.Geom;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Printing;
using ElroBex.CAD;

namespace ElroBex.CAD.Print
{
	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum PageOrientationOptions
	{
		[Description("Portrait")]
		Portrait,
		[Description("Landscape")]
		Landscape
	}

	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum PrintColorOptions
	{
		[Description("Black and White")]
		BlackAndWhite,
		[Description("Monochrome")]
		Monochrome,
		[Description("Color")]
		Color
	}
}
