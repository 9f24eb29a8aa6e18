namespace ElroBex.UI
{
	/// <summary>
	/// The projection a CADView draws through (ICADView.ViewProjection).
	/// </summary>
	public class ViewProjection
	{
	}
}
