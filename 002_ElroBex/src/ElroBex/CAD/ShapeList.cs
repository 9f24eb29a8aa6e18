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
		/// <summary>
		/// Adds a Polyline or Region as it is; other entities as the polylines they convert to.
		/// With JoinOnAdd a polyline is joined to a polyline already in the list when their ends
		/// meet.
		/// </summary>
		public void AddEntity(Entity e)
		{
			if (e is Region)
			{
				Add(new ShapeListItem(e.ID, (Region)e));
				return;
			}
			if (e is Polyline)
			{
				_AddPolyline(new ShapeListItem(new EntityIdentifier(e.ID, 0, -1), (Polyline)e));
				return;
			}
			int sub = 0;
			foreach (Polyline p in PolylineUtils.GetPolylines(e))
			{
				_AddPolyline(new ShapeListItem(new EntityIdentifier(e.ID, sub++, -1), p));
			}
		}

		private void _AddPolyline(ShapeListItem item)
		{
			if (_MinimumSize > 0.0 && ((Polyline)item.Shape).SmallerThan(_MinimumSize))
			{
				return;
			}
			if (_JoinOnAdd && !((Polyline)item.Shape).Closed)
			{
				double tol = ElroBexConfig.Defaults.GeneralTolerance;
				for (int i = 0; i < Count; i++)
				{
					Polyline other = this[i].Shape as Polyline;
					if (other == null || other.Closed)
					{
						continue;
					}
					Polyline[] joined = Polyline.Join(new Polyline[] { other, (Polyline)item.Shape }, tol);
					if (joined.Length == 1)
					{
						this[i].Shape = joined[0];
						return;
					}
				}
			}
			Add(item);
		}

		public void AddEntities(IEnumerable<Entity> e)
		{
			foreach (Entity ent in e)
			{
				AddEntity(ent);
			}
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
			Polyline p = new Polyline();
			p.Add(l.p1);
			p.Add(l.p2);
			_AddPolyline(new ShapeListItem(Count, p));
		}

		public void AddSegment(Line2F l)
		{
			Polyline p = new Polyline();
			p.Add(l.p1.X, l.p1.Y, 0.0);
			p.Add(l.p2.X, l.p2.Y, 0.0);
			_AddPolyline(new ShapeListItem(Count, p));
		}
		#endregion

		#region Shape operations
		/// <summary>
		/// A new list where polylines whose ends meet within tol are joined (closed when a chain
		/// returns to its start); regions are kept as they are.
		/// </summary>
		public ShapeList Join(double tol)
		{
			ShapeList result = new ShapeList();
			List<Polyline> polys = new List<Polyline>();
			foreach (ShapeListItem item in this)
			{
				if (item.Shape is Polyline)
				{
					polys.Add((Polyline)item.Shape);
				}
				else
				{
					result.Add(item);
				}
			}
			int id = 0;
			foreach (Polyline p in Polyline.Join(polys.ToArray(), tol))
			{
				if (!p.Closed && p.Points.Count > 2 && Point3F.Distance(p.FirstPoint, p.LastPoint) <= tol)
				{
					p.CheckForClosed(tol);
				}
				result.Add(new ShapeListItem(new EntityIdentifier(p.ID != 0 ? p.ID : ++id, 0, -1), p));
			}
			return result;
		}

		/// <summary>
		/// Closed loops nested in each other become Region items; the rest stay Polyline items.
		/// A loop inside an odd number of loops is a hole of the loop around it; with
		/// closed_only the open polylines are left out.
		/// </summary>
		public ShapeList DetectRegions(bool closed_only)
		{
			ShapeList result = new ShapeList();
			List<ShapeListItem> loops = new List<ShapeListItem>();
			foreach (ShapeListItem item in this)
			{
				Polyline p = item.Shape as Polyline;
				if (p != null && p.Closed)
				{
					loops.Add(item);
				}
				else if (p == null || !closed_only)
				{
					result.Add(item);
				}
			}
			int n = loops.Count;
			// parent = the smallest loop containing this one
			int[] parent = new int[n];
			int[] depth = new int[n];
			double[] area = new double[n];
			for (int i = 0; i < n; i++)
			{
				area[i] = Math.Abs(((Polyline)loops[i].Shape).SignedArea());
			}
			for (int i = 0; i < n; i++)
			{
				parent[i] = -1;
				for (int j = 0; j < n; j++)
				{
					if (i != j && area[j] > area[i] && ((Polyline)loops[j].Shape).PolylineInsidePolyline((Polyline)loops[i].Shape))
					{
						depth[i]++;
						if (parent[i] < 0 || area[j] < area[parent[i]])
						{
							parent[i] = j;
						}
					}
				}
			}
			Region[] regions = new Region[n];
			List<Polyline>[] holes = new List<Polyline>[n];
			for (int i = 0; i < n; i++)
			{
				if (depth[i] % 2 == 0)
				{
					regions[i] = new Region((Polyline)loops[i].Shape);
					regions[i].ID = loops[i].Shape.ID;
					holes[i] = new List<Polyline>();
				}
			}
			for (int i = 0; i < n; i++)
			{
				if (depth[i] % 2 == 1)
				{
					holes[parent[i]].Add((Polyline)loops[i].Shape);
				}
			}
			for (int i = 0; i < n; i++)
			{
				if (regions[i] != null)
				{
					regions[i].HoleCurves = holes[i].ToArray();
					ShapeListItem item = new ShapeListItem(0, regions[i]);
					item.EntityID = loops[i].EntityID;
					item.HasNestedShape = holes[i].Count > 0;
					result.Add(item);
				}
			}
			return result;
		}

		/// <summary>
		/// A new list without the polylines that repeat an earlier one (same points within tol,
		/// either way round).
		/// </summary>
		public ShapeList RemoveDuplicates(double tol)
		{
			ShapeList result = new ShapeList();
			foreach (ShapeListItem item in this)
			{
				Polyline p = item.Shape as Polyline;
				bool dupe = false;
				if (p != null)
				{
					foreach (ShapeListItem kept in result)
					{
						Polyline q = kept.Shape as Polyline;
						if (q != null && _SamePolyline(p, q, tol))
						{
							dupe = true;
							break;
						}
					}
				}
				if (!dupe)
				{
					result.Add(item);
				}
			}
			return result;
		}

		private static bool _SamePolyline(Polyline a, Polyline b, double tol)
		{
			int n = a.Points.Count;
			if (n != b.Points.Count || a.Closed != b.Closed)
			{
				return false;
			}
			bool forward = true, backward = true;
			for (int i = 0; i < n && (forward || backward); i++)
			{
				if (forward && (Point3F.Distance(a.Points[i].Point, b.Points[i].Point) > tol || (i < n - 1 && Math.Abs(a.Points[i].Bulge - b.Points[i].Bulge) > tol)))
				{
					forward = false;
				}
				if (backward && (Point3F.Distance(a.Points[i].Point, b.Points[n - 1 - i].Point) > tol || (i < n - 1 && Math.Abs(a.Points[i].Bulge + b.Points[n - 2 - i].Bulge) > tol)))
				{
					backward = false;
				}
			}
			return forward || backward;
		}

		/// <summary>
		/// A new list where runs of short segments on a common circle within tol are replaced by
		/// arcs (PolylineCurveFitter).
		/// </summary>
		public ShapeList ArcFit(double tol)
		{
			ShapeList result = new ShapeList();
			foreach (ShapeListItem item in this)
			{
				if (item.Shape is Polyline)
				{
					ShapeListItem fitted = new ShapeListItem(item.EntityID, new PolylineCurveFitter((Polyline)item.Shape).FitArcs(tol));
					fitted.Tag = item.Tag;
					result.Add(fitted);
				}
				else
				{
					result.Add(item);
				}
			}
			return result;
		}

		/// <summary>
		/// Every point where polylines of the list cross or touch each other or themselves
		/// (Polyline.PolylineIntersections), with the indexes of the shapes through it; points
		/// within tol are one. Null when there are none.
		/// </summary>
		public Dictionary<Point2F, ShapeIntersection> GetIntersections(double tol)
		{
			Dictionary<Point2F, ShapeIntersection> result = new Dictionary<Point2F, ShapeIntersection>();
			Rect2F[] box = new Rect2F[Count];
			for (int i = 0; i < Count; i++)
			{
				box[i] = _Box(this[i].Shape as Polyline, tol);
			}
			for (int i = 0; i < Count; i++)
			{
				Polyline a = this[i].Shape as Polyline;
				if (a == null)
				{
					continue;
				}
				for (int j = i; j < Count; j++)
				{
					Polyline b = this[j].Shape as Polyline;
					if (b == null || !box[i].IsInside(box[j]))
					{
						continue;
					}
					foreach (Point2F p in Polyline.PolylineIntersections(a, b, tol))
					{
						_Record(result, p, i, tol);
						_Record(result, p, j, tol);
					}
				}
			}
			return result.Count > 0 ? result : null;
		}

		/// <summary>
		/// The points where p crosses or touches polylines of the list, with the indexes of
		/// those shapes; null when there are none.
		/// </summary>
		public Dictionary<Point2F, ShapeIntersection> GetIntersections(Polyline p, double tol)
		{
			Dictionary<Point2F, ShapeIntersection> result = new Dictionary<Point2F, ShapeIntersection>();
			Rect2F pbox = _Box(p, tol);
			for (int i = 0; i < Count; i++)
			{
				Polyline a = this[i].Shape as Polyline;
				if (a == null || !pbox.IsInside(_Box(a, tol)))
				{
					continue;
				}
				foreach (Point2F q in Polyline.PolylineIntersections(a, p, tol))
				{
					_Record(result, q, i, tol);
				}
			}
			return result.Count > 0 ? result : null;
		}

		/// <summary>
		/// The polylines split at the given points (SplitAtPoints), keyed by their index in the
		/// list; only shapes that fall into more than one piece are in it. Null when none does.
		/// </summary>
		public Dictionary<int, ShapeList> BreakAtIntersections(Dictionary<Point2F, ShapeIntersection> i, double tol)
		{
			Dictionary<int, List<Point2F>> cuts = new Dictionary<int, List<Point2F>>();
			foreach (KeyValuePair<Point2F, ShapeIntersection> kv in i)
			{
				foreach (int index in kv.Value.Shapes)
				{
					if (!cuts.ContainsKey(index))
					{
						cuts.Add(index, new List<Point2F>());
					}
					cuts[index].Add(kv.Key);
				}
			}
			Dictionary<int, ShapeList> result = new Dictionary<int, ShapeList>();
			foreach (KeyValuePair<int, List<Point2F>> kv in cuts)
			{
				Polyline[] pieces = ((Polyline)this[kv.Key].Shape).SplitAtPoints(kv.Value.ToArray(), tol);
				if (pieces == null || pieces.Length < 2)
				{
					continue;
				}
				ShapeList list = new ShapeList(pieces.Length);
				foreach (Polyline piece in pieces)
				{
					ShapeListItem item = new ShapeListItem(this[kv.Key].EntityID, piece);
					item.Tag = this[kv.Key].Tag;
					list.Add(item);
				}
				result.Add(kv.Key, list);
			}
			return result.Count > 0 ? result : null;
		}

		/// <summary>
		/// The outlines of the shapes merged where they overlap (ShapeUnioner2); with
		/// preserve_id the pieces keep the ID of their source shape.
		/// </summary>
		public ShapeList Union(bool preserve_id)
		{
			ShapeUnioner2 su = new ShapeUnioner2(this);
			su.PreserveID = preserve_id;
			su.UnionShapes();
			ShapeList result = new ShapeList();
			foreach (Polyline p in su.JoinedSegments)
			{
				result.Add(new ShapeListItem(p.ID, p));
			}
			foreach (Polyline p in su.Segments)
			{
				result.Add(new ShapeListItem(p.ID, p));
			}
			foreach (ShapeUnionItem2 item in su.UnionItems)
			{
				// shapes that met nothing and were kept whole
				if (!item.Immutable && !item.Suppress && (item.Segments == null || item.Segments.Count == 0))
				{
					result.Add(new ShapeListItem(item.EntID, new Polyline(item.Shape)));
				}
			}
			return result;
		}

		private static void _Record(Dictionary<Point2F, ShapeIntersection> found, Point2F p, int shape, double tol)
		{
			Point2F key = p;
			foreach (Point2F q in found.Keys)
			{
				if (Point2F.Distance(p, q) <= tol)
				{
					key = q;
					break;
				}
			}
			ShapeIntersection si;
			if (!found.TryGetValue(key, out si))
			{
				si = new ShapeIntersection();
				found.Add(key, si);
			}
			if (!si.Shapes.Contains(shape))
			{
				si.Shapes.Add(shape);
			}
		}

		private static Rect2F _Box(Polyline p, double tol)
		{
			if (p == null)
			{
				return new Rect2F();
			}
			Point3F min = Point3F.Undefined, max = Point3F.Undefined;
			p.GetExtrema(ref min, ref max, false);
			return new Rect2F(new Point2F(min.X - tol, min.Y - tol), new Point2F(max.X + tol, max.Y + tol));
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
