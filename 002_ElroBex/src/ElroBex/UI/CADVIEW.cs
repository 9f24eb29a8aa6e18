namespace ElroBex.UI
{
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;

	using ElroBex.CAD;
	using ElroBex.Geom;
	using ElroBex.Util;

	/// <summary>
	/// Handlers receive the view itself as the sender.
	/// </summary>
	public delegate void CADFileChangedEventHandler(
		CADView sender,
		CADFileChangedEventArgs eventArgs);


	public enum LineStyle
	{
		Solid = 0,
		Dotted = 1,
		Dashed=2
	}

	/// <summary>
	/// Size and Percent pick how a resize amount is read.
	/// </summary>
	public enum ResizeMethodOptions
	{
		Size = 0,
		Percent = 1
	}
}
