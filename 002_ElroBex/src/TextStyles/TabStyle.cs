/*
 * Value type describing how a tab is drawn: colors, size, offset, spacing, underline, font and
 * line width.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using ElroBex.Util;

namespace TextStyles
{
	internal struct TabStyle
	{
		/// <summary>
		/// Each read returns a new copy with a translated name, white colors and size 70. FontName,
		/// FontSize, Tooltip and LineWidth keep their null or zero defaults.
		/// </summary>
		public static TabStyle Default
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new TabStyle
				{
					Name = TextTranslation.Resource("Default"),
					FillColor = Color.White,
					TextColor = Color.White,
					BorderColor = Color.White,
					Size = 70f,
					Offset = 0f,
					Spacing = 0f,
					Underline = false
				};
			}
		}

		public string Name;

		public Color FillColor;

		public Color TextColor;

		public Color BorderColor;

		public float Size;

		public float Offset;

		public float Spacing;

		public bool Underline;

		public string FontName;

		public float FontSize;

		public string Tooltip;

		public float LineWidth;
	}
}
