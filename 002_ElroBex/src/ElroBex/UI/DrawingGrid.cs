namespace ElroBex.UI
{
	/// <summary>
	/// The grid a CADView draws and snaps to (ICADView.Grid).
	/// </summary>
	public class DrawingGrid
	{
	}
}
