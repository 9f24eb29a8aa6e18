using System;
using System.Collections.Generic;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// A list of shapes (polylines and regions) with their identifiers, for joining, region
	/// detection and intersection work.
	/// </summary>
	public class ShapeList : List<ShapeListItem>
	{
		private bool _JoinOnAdd;
		private double _MinimumSize;

		public ShapeList()
		{
		}

		public ShapeList(int capacity) : base(capacity)
		{
		}

		#region Properties
		/// <summary>
		/// When set, pieces are joined to the shapes already in the list as they are added.
		/// </summary>
		public bool JoinOnAdd
		{
			get { return _JoinOnAdd; }
			set { _JoinOnAdd = value; }
		}

		public double MinimumSize
		{
			get { return _MinimumSize; }
			set { _MinimumSize = value; }
		}
		#endregion

		#region Adding
		public void AddEntity(Entity e)
		{
			throw new NotImplementedException();
		}

		public void AddEntities(IEnumerable<Entity> e)
		{
			throw new NotImplementedException();
		}

		public void AddEdgeList(EdgeList e)
		{
			foreach (EdgeListItem item in e)
			{
				AddSegment(item.Edge);
			}
		}

		public void AddSegment(Line3F l)
		{
			throw new NotImplementedException();
		}

		public void AddSegment(Line2F l)
		{
			throw new NotImplementedException();
		}
		#endregion

		#region Shape operations
		public ShapeList Join(double tol)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Closed loops nested in each other become Region items; the rest stay Polyline items.
		/// </summary>
		public ShapeList DetectRegions(bool b)
		{
			throw new NotImplementedException();
		}

		public ShapeList RemoveDuplicates(double tol)
		{
			throw new NotImplementedException();
		}

		public ShapeList ArcFit(double tol)
		{
			throw new NotImplementedException();
		}

		public Dictionary<Point2F, ShapeIntersection> GetIntersections(double tol)
		{
			throw new NotImplementedException();
		}

		public Dictionary<Point2F, ShapeIntersection> GetIntersections(Polyline p, double tol)
		{
			throw new NotImplementedException();
		}

		public Dictionary<int, ShapeList> BreakAtIntersections(Dictionary<Point2F, ShapeIntersection> i, double tol)
		{
			throw new NotImplementedException();
		}

		public ShapeList Union(bool b)
		{
			throw new NotImplementedException();
		}
		#endregion

		#region Data
		/// <summary>
		/// Forgets where the shapes came from: every identifier becomes undefined and every shape
		/// ID unset.
		/// </summary>
		public void ClearIDs()
		{
			foreach (ShapeListItem item in this)
			{
				item.EntityID = EntityIdentifier.Undefined;
				if (item.Shape != null)
				{
					item.Shape.ID = 0;
				}
			}
		}

		public void GetExtrema(ref Point3F min, ref Point3F max)
		{
			foreach (ShapeListItem item in this)
			{
				if (item.Shape != null)
				{
					item.Shape.GetExtrema(ref min, ref max);
				}
			}
		}

		/// <summary>
		/// Puts every point of every shape at height z.
		/// </summary>
		public void Flatten(double z)
		{
			foreach (ShapeListItem item in this)
			{
				foreach (Polyline p in Curves(item.Shape))
				{
					foreach (PolylineItem pi in p.Points)
					{
						pi.Point.Z = z;
					}
				}
			}
		}

		/// <summary>
		/// The mean plan length of the segments of all shapes; 0 for none.
		/// </summary>
		public double GetAverageSegmentLength()
		{
			double length = 0.0;
			int count = 0;
			foreach (ShapeListItem item in this)
			{
				foreach (Polyline p in Curves(item.Shape))
				{
					int n = p.NumSegments;
					for (int i = 0; i < n; i++)
					{
						length += p.SegmentLength(i);
					}
					count += n;
				}
			}
			return count == 0 ? 0.0 : length / count;
		}

		private static IEnumerable<Polyline> Curves(Entity shape)
		{
			if (shape is Polyline)
			{
				yield return (Polyline)shape;
			}
			else if (shape is Region)
			{
				Region r = (Region)shape;
				if (r.OuterCurve != null)
				{
					yield return r.OuterCurve;
				}
				foreach (Polyline hole in r.HoleCurves)
				{
					yield return hole;
				}
			}
		}
		#endregion
	}
}
