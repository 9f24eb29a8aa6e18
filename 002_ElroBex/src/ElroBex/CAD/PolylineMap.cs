using System;
using System.Collections.Generic;

namespace ElroBex.CAD
{
	/// <summary>
	/// Polylines, each with a tag of type T.
	/// </summary>
	public class PolylineMap<T>
	{
		private List<Polyline> _Polylines = new List<Polyline>();
		private List<T> _Tags = new List<T>();

		public void AddPolyline(Polyline p, T tag)
		{
			_Polylines.Add(p);
			_Tags.Add(tag);
		}
	}
}
