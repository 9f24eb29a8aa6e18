/*
 * Bundles the colours, text metrics, label and suffix of a named style into a value type, with a
 * factory for a default instance.
 */
using System.Drawing;

namespace App.Styles
{
	internal struct TextStyle
	{
		public string Name;

		public Color LineColor;

		public Color FillColor;

		public Color TextColor;

		public float TextHeight;

		public float Spacing;

		public float Indent;

		public bool IsBold;

		public string Label;

		public float LabelScale;

		public string Suffix;

		public float Weight;

		/// <summary>
		/// Sets all three colours to white, the text height to 70, and spacing and indent to zero.
		/// Label, Suffix, LabelScale and Weight keep their struct defaults: null strings and zero
		/// floats.
		/// </summary>
		public static TextStyle CreateDefault()
		{
			TextStyle style = new TextStyle();
			style.Name = ag.be("RABlAGYAYQB1AGwAdAA=");
			style.LineColor = Color.White;
			style.FillColor = Color.White;
			style.TextColor = Color.White;
			style.TextHeight = 70f;
			style.Spacing = 0f;
			style.Indent = 0f;
			style.IsBold = false;
			return style;
		}
	}
}
