/*
 * Value-type bundle of text drawing options. Default returns a new value with a translated label,
 * white colours, a width of 70 and zero offsets.
 */
namespace Presentation
{
	using System.Drawing;
	using ElroBex.UI;
	using ElroBex.Util;

	/// <summary>
	/// Structure containing all form options
	/// </summary>
	internal struct TextStyle
	{
		public string Label;
		public Color TextColor;
		public Color BackColor;
		public Color BorderColor;
		public float Width;
		public float OffsetX;
		public float OffsetY;
		public bool IsUnderlined;
		public string Placeholder;
		public float Spacing;
		public string Description;
		public float Height;

		public static TextStyle Default
		{
			get
			{
				// set the default parameters
				// and return the structure
				TextStyle opts = new TextStyle();
				// Placeholder, Description, Spacing and Height are not set, so they stay at their
				// defaults: null strings and 0.
				opts.Label = TextTranslation.Resource("Vector");
				opts.TextColor = Color.White;
				opts.BackColor = Color.White;
				opts.BorderColor = Color.White;
				opts.Width = 70.0f;
				opts.OffsetX = 0.0f;
				opts.OffsetY = 0.0f;
				opts.IsUnderlined = false;
				// Because TextStyle is a struct, each caller gets its own copy, and changing it
				// does not affect later Default results.
				return opts;
			}
		}
	}
}
