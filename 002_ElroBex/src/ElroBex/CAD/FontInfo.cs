/*
 * Resolves a GDI+ font family and style, falling back to the configured default family and the
 * first available style, then records the family's ascent, em height and line spacing in design
 * units.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace ElroBex.CAD
{
	public class FontInfo
	{
		public int FontID;

		public string Family;

		public FontStyle Style;

		public double CapHeight;

		public double EmHeight;

		public double LineSpace;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FontInfo(string family, FontStyle style, int fid)
		{
			// Null or empty names use the default family.
			if (family == null || family.Length == 0)
			{
				family = ElroBexConfig.Defaults.DefaultFontFamily;
			}
			this.FontID = fid;
			this.Family = family;
			this.Style = style;
			FontFamily fontFamily = null;
			try
			{
				fontFamily = new FontFamily(this.Family);
			}
			catch (Exception ex)
			{
				// Only logged; if the default family also fails, that exception leaves the
				// constructor.
				ThisApplication.AddLogMessage(ex.Message);
				family = ElroBexConfig.Defaults.DefaultFontFamily;
				this.Family = family;
				fontFamily = new FontFamily(this.Family);
			}
			if (fontFamily != null)
			{
				// Fallback order: Regular, Bold, Italic, Strikeout, Underline; a Bold-only family
				// asked for Italic becomes Bold.
				if (!fontFamily.IsStyleAvailable(this.Style))
				{
					if (fontFamily.IsStyleAvailable(FontStyle.Regular))
					{
						this.Style = FontStyle.Regular;
					}
					else if (fontFamily.IsStyleAvailable(FontStyle.Bold))
					{
						this.Style = FontStyle.Bold;
					}
					else if (fontFamily.IsStyleAvailable(FontStyle.Italic))
					{
						this.Style = FontStyle.Italic;
					}
					else if (fontFamily.IsStyleAvailable(FontStyle.Strikeout))
					{
						this.Style = FontStyle.Strikeout;
					}
					else if (fontFamily.IsStyleAvailable(FontStyle.Underline))
					{
						this.Style = FontStyle.Underline;
					}
					else
					{
						throw new Exception("No recognised styles supported");
					}
				}
				// CapHeight holds cell ascent, in the same design units as EmHeight and LineSpace.
				this.CapHeight = fontFamily.GetCellAscent(this.Style);
				this.EmHeight = fontFamily.GetEmHeight(this.Style);
				this.LineSpace = fontFamily.GetLineSpacing(this.Style);
			}
		}
	}
}
