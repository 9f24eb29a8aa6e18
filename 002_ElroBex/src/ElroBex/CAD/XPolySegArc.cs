namespace ElroBex.CAD
{
	/// <summary>
	/// Arc segment of an XPolyline.
	/// </summary>
	public class XPolySegArc : XPolySegment
	{
		/// <summary>
		/// Signed sweep in radians.
		/// </summary>
		public double Sweep;
	}
}
