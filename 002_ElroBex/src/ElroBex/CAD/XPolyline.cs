using System;
using System.Runtime.CompilerServices;

using ElroBex.Geom;

namespace ElroBex.CAD
{
	///<summary>
	///A class to return the result of a call to the XPolyline.FindNearestPoint() method.
	///</summary>
	public class XPolyFindPointResult
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public XPolyFindPointResult()
		{
		}

		/// <summary>
		/// The calculated direction of the nearest point to TestPoint
		/// </summary>
		/// <remarks>
		/// The calculated direction intended to be used where intersection methods require a direction of travel to
		/// to determine the nearest virtual line. It can return a direction that does not actually exist if TestPoint
		/// is not <see>Distance</see> away from <see>NearestPoint</see>.
		/// </remarks>
		public Vector2F Direction = Vector2F.Undefined;

		/// <summary>
		/// The actual normal direction at NearestPoint.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateDirection()
		{
			if (NearestPoint != null)
			{
				// Within tolerance the test point lies on the polyline, so the vector from
				// NearestPoint to TestPoint is too short to use. The geometric normal is used
				// instead.
				if (Distance < ElroBexConfig.Defaults.GeneralTolerance)
				{
					Direction = NearestPoint.GetNormal();
				}
				else
				{
					// Points from the nearest point towards the test point, so it can differ from
					// the real normal.
					Direction = (new Vector2F(NearestPoint.Point, TestPoint)).Unit();
				}
			}
		}

		/// <summary>
		/// The preferred normal direction at NearestPoint.
		/// </summary>
		/// <remarks>
		/// GetNormalDirection will only ever a result that marks a point travelling parallel and inside the
		/// XPolyline at NearestPoint. This is intended to cope with the fact that creating an XPolyline by
		/// expanding a Shape in one direction can have a different direction than the original.
		/// </remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Vector2F GetNormalDirection()
		{
			if (NearestPoint != null)
			{
				// On the polyline Direction already holds the normal set by UpdateDirection.
				if (Distance < ElroBexConfig.Defaults.GeneralTolerance)
				{
					return Direction;
				}
				else
				{
					// Direction is kept only when it lies on the same side as the polyline normal.
					// Otherwise the normal is returned.
					Vector2F normal = this.NearestPoint.GetNormal();
					if (Vector2F.DotProduct(normal, Direction) > 0.0)	// Chosen to favour Direction if exactly perpendicular
					{
						return Direction;
					}
					else
					{
						return normal;
					}
				}
			}

			// Without a nearest point there is no normal, so callers must check IsUndefined.
			return Vector2F.Undefined;
		}

		public XPolyPoint NearestPoint;
		public double Distance;
		public Point2F TestPoint = Point2F.Undefined;
	}

	public class XPolyPoint
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public XPolyPoint()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public XPolyPoint(XPolyline poly)
		{
			this.Parent = poly;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public XPolyPoint(XPolyline poly, XPolySegment segment, Point2F point, double offset)
		{
			this.Parent = poly;
			this.Segment = segment;
			this.Point = point;
			this.SegmentOffset = offset;
		}

		//
		///<summary>
		///Returns the normal vector for this Xpolyline point.
		///</summary>
		//
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Vector2F GetNormal()
		{
			Vector2F result;

			result = this.Segment.ParaNormal(this.SegmentOffset);
			// Clockwise closed polylines flip the normal so it keeps the same side relative to the
			// winding. Each neighbour normal below is flipped the same way.
			if (this.Parent.Closed && (this.Parent.Direction == VectorDirectionEnum.CW))
			{
				result.Invert();
			}

			// At a segment end the normal is combined with the neighbouring segment's normal,
			// because the end normal alone can have zero length.
			if ((this.SegmentOffset == 0.0) || (this.SegmentOffset == 1))
			{
				// Some combinations of spline segments give zero length normals
				// This detects this and adjusts the returned vector to the direction that bisects
				// the angle and is opposite the result that caused the zero length

				const double margin = 0.00000001;
				Vector2F prevNormal = Vector2F.Undefined;
				Vector2F nextNormal = Vector2F.Undefined;

				if (this.SegmentOffset == 0.0)
				{
					XPolySegment prevSegment;
					prevSegment = this.Segment.PrevSegment;
					// On a closed polyline the segment before the first one is the last segment.
					if ((prevSegment == null) && (this.Parent.Closed))
					{
						prevSegment = this.Parent.LastSegment;
					}
					if (prevSegment != null)
					{
						prevNormal = prevSegment.ParaNormal(1);
						if (this.Parent.Closed && (this.Parent.Direction == VectorDirectionEnum.CW))
						{
							prevNormal.Invert();
						}
					}
					nextNormal = result;
				}
				else if (this.SegmentOffset == 1)
				{
					XPolySegment nextSegment;
					nextSegment = this.Segment.NextSegment;
					// On a closed polyline the segment after the last one is the first segment.
					if ((nextSegment == null) && (this.Parent.Closed))
					{
						nextSegment = this.Parent.FirstSegment;
					}
					if (nextSegment != null)
					{
						nextNormal = nextSegment.ParaNormal(0);
						if (this.Parent.Closed && (this.Parent.Direction == VectorDirectionEnum.CW))
						{
							nextNormal.Invert();
						}
					}
					prevNormal = result;
				}

				if (!prevNormal.IsUndefined && !nextNormal.IsUndefined)
				{
					// The neighbouring normals point in opposite directions (dot product near -1),
					// so their sum would be zero. The code uses a perpendicular of the previous
					// normal instead.
					if (Math.Abs(Vector2F.DotProduct(prevNormal, nextNormal) + 1) < margin)
					{
						result = prevNormal.Normal_CCW();

						if (this.Parent.Closed && (this.Parent.Direction == VectorDirectionEnum.CW))
						{
							result.Invert();
						}
					}
					else
					{
						// Sum of two unit normals, which bisects the angle between them. Open ends
						// with no neighbour keep the single segment normal.
						result = (prevNormal + nextNormal).Unit();
					}
				}
			}

			return result;
		}


		//
		///<summary>
		///Updates the PolyParametric of the XPolyPoint using the XPoly Parent and the SegmentOffset.
		///This should be called whenever the the XPolyline point is moved to a different XPolySegment
		///or has the offset along the segment is changed.
		///</summary>
		//
		// nb: In Polyrings/MultiPolygons, Line Up points do not have a Parent and 
		// will return a PolyParametric of 0.0
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateParametric()
		{
			double par = 0.0;
			this.Parametric = 0.0;
			// A missing parent or a zero-length parent leaves Parametric at 0.0, which also avoids
			// dividing by zero below.
			if (this.Parent == null || this.Parent.Length == 0.0)
			{
				return;
			}
			// Sums the lengths of all earlier segments, so this walks back to the first segment on
			// every call. Example: earlier segments of 3 and 2, an offset of 0.5 on a 4-long
			// segment and a total length of 10 give (3+2+2)/10 = 0.7.
			XPolySegment seg = this.Segment.PrevSegment;
			while (seg != null)
			{
				par += seg.Length;
				seg = seg.PrevSegment;
			}
			par += this.SegmentOffset * this.Segment.Length;
			this.Parametric = par/this.Parent.Length;
		}
		public XPolyline Parent;
		public XPolySegment Segment;
		public double Parametric;
		public double SegmentOffset;

		public ElroBex.Geom.Point2F Point = Point2F.Undefined;	// Coordinates of the Point Object referenced by the XpolyPoint
	}

	/// <summary>
	/// A polyline held as a chain of XPolySegments, used by the offset routines.
	/// </summary>
	public class XPolyline
	{
		public bool Closed;
		public VectorDirectionEnum Direction;
		public XPolySegment FirstSegment;
		public XPolySegment LastSegment;

		public XPolyline()
		{
		}

		public XPolyline(Polyline source)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Sum of the segment lengths.
		/// </summary>
		public double Length
		{
			get
			{
				double length = 0.0;
				for (XPolySegment seg = this.FirstSegment; seg != null; seg = seg.NextSegment)
				{
					length += seg.Length;
				}
				return length;
			}
		}

		public Polyline ToPolyline()
		{
			throw new NotImplementedException();
		}
	}
}
