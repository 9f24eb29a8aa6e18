using System;
using ElroBex.UI;

namespace ElroBex.CAD
{
	/// <summary>
	/// Edit and Polyline menu operations on the selected polylines.
	/// </summary>
	public static class PolylineUtils
	{
		public static void PolyLinesExplode(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void EditJoin(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void CreateOffsetPolyline(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void CreateOpenOffsetPolyline(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void PolylineUnion(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void PolylineSubtract(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void PolylineOperation(ICADView view, char op)
		{
			throw new NotImplementedException();
		}

		public static void TrimObjects()
		{
			throw new NotImplementedException();
		}

		public static void FindIntersectionPoints(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void BreakAtIntersections(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void PolyLinesConvert(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void EditPolyline()
		{
			throw new NotImplementedException();
		}

		public static void PolyLinesReverse(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void PolyLinesRemoveDupes(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void BreakAtPoints(ICADView view)
		{
			throw new NotImplementedException();
		}

		public static void SetNewPolylineStart()
		{
			throw new NotImplementedException();
		}

		public static void ArcFit()
		{
			throw new NotImplementedException();
		}

		public static void RemoveArcs()
		{
			throw new NotImplementedException();
		}

		public static void RemoveOverlaps()
		{
			throw new NotImplementedException();
		}

		public static Polyline GetPolyline(Entity e, bool apply_transformations, bool copy, EntityIdentifier id)
		{
			throw new NotImplementedException();
		}
	}
}
