namespace ElroBex.CAD
{
	/// <summary>
	/// Winding of a closed XPolyline.
	/// </summary>
	public enum VectorDirectionEnum
	{
		CW,
		CCW
	}
}
