using System;

namespace ElroBex.CAD
{
	/// <summary>
	/// Finds and removes the places where an XPolyline runs back over itself.
	/// </summary>
	public class XPolylineOverlaps
	{
		public XPolyline Source;

		public XPolylineOverlaps(XPolyline source)
		{
			this.Source = source;
		}

		/// <summary>
		/// Removes the backtracks from Source; true when Source was changed.
		/// </summary>
		public bool FixBacktracks()
		{
			throw new NotImplementedException();
		}
	}
}
