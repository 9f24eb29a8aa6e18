/*
 * Wraps a polyline, recording its 2D bounding corners when it is built and, only when
 * BuildSegments is called, a list of its segments in point order.
 */
using System;
using System.Collections.Generic;
using fwqX27kbIXbl0sYMQh;
using ElroBex.CAD;
using ElroBex.Geom;


namespace App.Geometry
{
	[Serializable]
	internal class PolylineData : BxTAJxH6pTyJoXhKEg
	{
		public Polyline SourcePolyline;

		public List<Object> Segments;

		public PolylineData(Polyline srcPoly)
		{
			SourcePolyline = srcPoly;
			Point3F point3F = Point3F.Undefined;
			Point3F point3F2 = Point3F.Undefined;
			// GetExtrema fills both points, which start as Point3F.Undefined, and the casts then
			// turn them into the inherited 2D corners.
			srcPoly.GetExtrema(ref point3F, ref point3F2);
			MinCorner = (Point2F)point3F;
			MaxCorner = (Point2F)point3F2;
		}

		/// <summary>
		/// A closed polyline yields one segment per point and an open one yields one fewer. For
		/// example, 5 points give 5 segments when closed and 4 when open, while the list capacity
		/// is 5 either way. Calling this again replaces the previous list.
		/// </summary>
		public void BuildSegments()
		{
			int num = SourcePolyline.Points.Count;
			Segments = new List<object>(num);
			if (!SourcePolyline.Closed)
			{
				num--;
			}
			for (int i = 0; i < num; i++)
			{
				Segments.Add(SourcePolyline.GetSegment(i));
				y23rOWtEq(i);
			}
		}
	}
}
