/*
 * Holds display settings for an element: colors, sizes, font, tooltip and opacity. CreateDefault
 * returns white colors, a maximum width of 70, zero padding and spacing, no underline, and a name
 * looked up through TextTranslation.Resource. FontName, LineHeight, Tooltip and Opacity are left
 * at their defaults (null or zero).
 */
using System.Windows.Forms;

namespace Styling
{
    struct DisplayStyle
    {
        public string Name;
        public System.Drawing.Color FillColor;
        public System.Drawing.Color BorderColor;
        public System.Drawing.Color TextColor;
        public float MaxWidth;
        public float Padding;
        public float Spacing;
        public bool IsUnderlined;
        public string FontName;
        public float LineHeight;
        public string Tooltip;
        public float Opacity;

        public static DisplayStyle CreateDefault()
        {
            DisplayStyle style = new DisplayStyle();
            style.Name = ElroBex.Util.TextTranslation.Resource(ax.cv("RABlAGYAYQB1AGwAdAA="));
            style.FillColor = System.Drawing.Color.White;
            style.BorderColor = System.Drawing.Color.White;
            style.TextColor = System.Drawing.Color.White;
            style.MaxWidth = 70.0f;
            style.Padding = 0.0f;
            style.Spacing = 0.0f;
            style.IsUnderlined = false;
            return style;
        }
    }
}
