namespace ElroBex
{
	using System.Drawing;

	/// <summary>
	/// A colour setting of the configuration.
	/// </summary>
	public class ColorStyle
	{
		public Color Color { get; set; }

		public ColorStyle()
		{
		}

		public ColorStyle(Color color)
		{
			Color = color;
		}
	}
}
