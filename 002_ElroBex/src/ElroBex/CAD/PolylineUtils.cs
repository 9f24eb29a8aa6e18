using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElroBex.Geom;
using ElroBex.UI;
using ElroBex.Util;

namespace ElroBex.CAD
{
	/// <summary>
	/// Edit and Polyline menu operations on the selected polylines.
	/// </summary>
	public static class PolylineUtils
	{
		#region Edit menu
		public static void PolyLinesExplode(ICADView view)
		{
			object[] sel = _Selection(view);
			if (sel == null)
			{
				return;
			}
			_Replace(view, "Explode", Explode(sel), _Polylines(sel));
		}

		public static void EditJoin(ICADView view)
		{
			object[] sel = _Selection(view);
			if (sel == null)
			{
				return;
			}
			Polyline[] joined = JoinPolylines(sel, ElroBexConfig.Defaults.GeneralTolerance);
			_Replace(view, "Join", joined, _Sources(sel));
		}

		public static void CreateOffsetPolyline(ICADView view)
		{
			_Offset(view, false);
		}

		public static void CreateOpenOffsetPolyline(ICADView view)
		{
			_Offset(view, true);
		}

		public static void PolylineUnion(ICADView view)
		{
			object[] sel = _Selection(view);
			if (sel == null)
			{
				return;
			}
			_Replace(view, "Union", Union(sel), null);
		}

		public static void PolylineSubtract(ICADView view)
		{
			object[] sel = _Selection(view);
			if (sel == null)
			{
				return;
			}
			_Replace(view, "Subtract", Subtract(sel), null);
		}

		/// <summary>
		/// '&amp;' intersection, '+' union, '-' subtract.
		/// </summary>
		public static void PolylineOperation(ICADView view, char op)
		{
			object[] sel = _Selection(view);
			if (sel == null)
			{
				return;
			}
			Polyline[] result = op == '&' ? Intersection(sel) : op == '-' ? Subtract(sel) : Union(sel);
			_Replace(view, op == '&' ? "Intersection" : op == '-' ? "Subtract" : "Union", result, null);
		}

		/// <summary>
		/// The selected open shapes are cut where they cross the selected closed ones, and the
		/// parts inside the closed shapes are removed.
		/// </summary>
		public static void TrimObjects()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			object[] sel = _Selection(view);
			if (sel == null)
			{
				return;
			}
			List<Entity> trimmed = new List<Entity>();
			foreach (object o in sel)
			{
				Polyline p = o as Polyline;
				if (o is Entity && (p == null || !p.Closed) && !(o is Region) && !(o is Circle))
				{
					trimmed.Add((Entity)o);
				}
			}
			_Replace(view, "Trim", Trim(sel, 'i'), trimmed);
		}

		public static void FindIntersectionPoints(ICADView view)
		{
			object[] sel = _Selection(view);
			if (sel == null)
			{
				return;
			}
			PointList pl = new PointList();
			foreach (Point2F p in IntersectionPoints(sel))
			{
				pl.Add(p.X, p.Y, 0.0);
			}
			_Replace(view, "Intersection Points", pl.Points.Count > 0 ? new Entity[] { pl } : new Entity[0], null);
		}

		public static void BreakAtIntersections(ICADView view)
		{
			object[] sel = _Selection(view);
			if (sel == null)
			{
				return;
			}
			_Replace(view, "Break At Intersections", BreakAtIntersections(sel), _Sources(sel));
		}

		public static void PolyLinesConvert(ICADView view)
		{
			object[] sel = _Selection(view);
			if (sel == null)
			{
				return;
			}
			List<Entity> sources = new List<Entity>();
			List<Polyline> result = new List<Polyline>();
			foreach (object o in sel)
			{
				if (o is Entity && !(o is Polyline))
				{
					Polyline[] polys = GetPolylines((Entity)o);
					if (polys.Length > 0)
					{
						sources.Add((Entity)o);
						result.AddRange(polys);
					}
				}
			}
			_Replace(view, "Convert To Polylines", result.ToArray(), sources);
		}
		#endregion

		#region Polyline menu
		/// <summary>
		/// Starts dragging the points of the selected polyline.
		/// </summary>
		public static void EditPolyline()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			object[] sel = _Selection(view);
			if (sel == null)
			{
				return;
			}
			foreach (object o in sel)
			{
				if (o is Polyline)
				{
					CADUtils.EditEntity((Polyline)o);
					return;
				}
			}
		}

		public static void PolyLinesReverse(ICADView view)
		{
			_InPlace(view, "Reverse", p => { p.Reverse(); return true; });
		}

		public static void PolyLinesRemoveDupes(ICADView view)
		{
			_InPlace(view, "Clean", p =>
			{
				int n = p.Points.Count;
				p.RemoveDuplicatePoints(ElroBexConfig.Defaults.GeneralTolerance);
				return p.Points.Count != n;
			});
		}

		/// <summary>
		/// Breaks the selected polylines at the selected point lists' points.
		/// </summary>
		public static void BreakAtPoints(ICADView view)
		{
			object[] sel = _Selection(view);
			if (sel == null)
			{
				return;
			}
			List<Point2F> points = new List<Point2F>();
			foreach (object o in sel)
			{
				if (o is PointList)
				{
					foreach (Point3F p in ((PointList)o).Points)
					{
						points.Add(p);
					}
				}
			}
			List<Entity> result = new List<Entity>();
			List<Entity> sources = new List<Entity>();
			foreach (Polyline p in _Polylines(sel))
			{
				Polyline[] pieces = p.SplitAtPoints(points.ToArray(), ElroBexConfig.Defaults.GeneralTolerance);
				if (pieces.Length > 1 || (p.Closed && pieces.Length == 1))
				{
					sources.Add(p);
					result.AddRange(pieces);
				}
			}
			_Replace(view, "Break At Points", result, sources);
		}

		/// <summary>
		/// Moves the start of each selected closed polyline to the selected point list's first
		/// point (the nearest place on the outline).
		/// </summary>
		public static void SetNewPolylineStart()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			object[] sel = _Selection(view);
			if (sel == null)
			{
				return;
			}
			PointList start = null;
			foreach (object o in sel)
			{
				if (o is PointList && ((PointList)o).Points.Count > 0)
				{
					start = (PointList)o;
				}
			}
			if (start == null)
			{
				ThisApplication.MsgBox(TextTranslation.Resource("SELECT_POLYLINE_AND_POINT"));
				return;
			}
			Point2F sp = start.Points[0];
			_InPlace(view, "Set Start Point", p => SetStart(p, sp));
		}

		public static void ArcFit()
		{
			_InPlace(ElroBexUI.MainUI.ActiveView, "Arc Fit", p =>
			{
				PolylineCurveFitter fitter = new PolylineCurveFitter(p);
				fitter.NoChangeReturnNull = true;
				Polyline fitted = fitter.FitArcs(ElroBexConfig.Defaults.GeneralTolerance * 10.0);
				if (fitted == null)
				{
					return false;
				}
				p.Points = fitted.Points;
				return true;
			});
		}

		public static void RemoveArcs()
		{
			_InPlace(ElroBexUI.MainUI.ActiveView, "Remove Arcs", p =>
			{
				int n = p.Points.Count;
				p.Points = p.RemoveArcs(ElroBexConfig.Defaults.GeneralTolerance * 10.0).Points;
				return p.Points.Count != n;
			});
		}

		/// <summary>
		/// Removes the pieces of the selected polylines that lie on top of each other: the
		/// polylines are broken where they meet and repeated pieces are dropped.
		/// </summary>
		public static void RemoveOverlaps()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			object[] sel = _Selection(view);
			if (sel == null)
			{
				return;
			}
			_Replace(view, "Remove Overlaps", RemoveOverlaps(sel), _Polylines(sel));
		}
		#endregion

		#region Operations on values
		/// <summary>
		/// Each segment of the selected polylines as a Line or Arc.
		/// </summary>
		public static Entity[] Explode(object[] sel)
		{
			List<Entity> result = new List<Entity>();
			foreach (Polyline p in _Polylines(sel))
			{
				for (int i = 0; i < p.NumSegments; i++)
				{
					object seg = p.GetSegment(i);
					Entity e;
					if (seg is Arc2F)
					{
						Arc2F a = (Arc2F)seg;
						e = new Arc(a.Center, a.P1, a.P2, a.Direction == RotationDirection.CW ? Arc.Direction.CW : Arc.Direction.CCW);
					}
					else
					{
						Line2F l = (Line2F)seg;
						e = new Line(p.Points[i].Point, p.Points[(i + 1) % p.Points.Count].Point);
					}
					e.Transform = new Matrix4x4F(p.Transform);
					result.Add(e);
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// The selected shapes as polylines, those whose ends meet within tol joined.
		/// </summary>
		public static Polyline[] JoinPolylines(object[] sel, double tol)
		{
			ShapeList list = new ShapeList();
			foreach (object o in sel)
			{
				if (o is Entity && !(o is PointList))
				{
					foreach (Polyline p in GetPolylines((Entity)o))
					{
						list.Add(new ShapeListItem(list.Count, p));
					}
				}
			}
			List<Polyline> result = new List<Polyline>();
			foreach (ShapeListItem item in list.Join(tol))
			{
				result.Add((Polyline)item.Shape);
			}
			return result.ToArray();
		}

		public static Polyline[] Union(object[] sel)
		{
			ShapeUnioner2 su = new ShapeUnioner2(sel);
			su.UnionShapes();
			return _Results(su);
		}

		/// <summary>
		/// The first selected shape with the others cut away.
		/// </summary>
		public static Polyline[] Subtract(object[] sel)
		{
			ShapeUnioner2 su = new ShapeUnioner2();
			bool first = true;
			foreach (object o in sel)
			{
				if (o is Entity)
				{
					su.Add((Entity)o, !first);
					first = false;
				}
			}
			su.Subtract();
			return _Results(su);
		}

		/// <summary>
		/// The area common to the selected closed shapes: the pieces of each outline that lie
		/// inside all the others, joined.
		/// </summary>
		public static Polyline[] Intersection(object[] sel)
		{
			List<Entity> shapes = new List<Entity>();
			foreach (object o in sel)
			{
				if (o is Entity)
				{
					shapes.Add((Entity)o);
				}
			}
			List<Polyline> pieces = new List<Polyline>();
			for (int i = 0; i < shapes.Count; i++)
			{
				// shape i trimmed to the inside of every other shape
				List<Polyline> kept = new List<Polyline>(GetPolylines(shapes[i]));
				for (int k = 0; k < shapes.Count && kept.Count > 0; k++)
				{
					if (k == i)
					{
						continue;
					}
					ShapeUnioner2 su = new ShapeUnioner2();
					foreach (Polyline p in kept)
					{
						su.Add(p, false);
					}
					su.Add(shapes[k], true);
					su.TrimShapes('o');
					kept = new List<Polyline>(su.Segments);
					foreach (ShapeUnionItem2 item in su.UnionItems)
					{
						if (!item.Immutable && !item.Suppress && (item.Segments == null || item.Segments.Count == 0))
						{
							kept.Add(item.Shape);
						}
					}
				}
				pieces.AddRange(kept);
			}
			ShapeList list = new ShapeList();
			foreach (Polyline p in pieces)
			{
				p.ID = 0;
				list.Add(new ShapeListItem(list.Count, p));
			}
			list = list.RemoveDuplicates(ElroBexConfig.Defaults.GeneralTolerance);
			List<Polyline> result = new List<Polyline>();
			foreach (ShapeListItem item in list.Join(ElroBexConfig.Defaults.GeneralTolerance * 10.0))
			{
				result.Add((Polyline)item.Shape);
			}
			return result.ToArray();
		}

		/// <summary>
		/// The selected open shapes cut at the selected closed ones; 'i' keeps the parts outside
		/// them, 'o' the parts inside.
		/// </summary>
		public static Polyline[] Trim(object[] sel, char inout)
		{
			ShapeUnioner2 su = new ShapeUnioner2();
			foreach (object o in sel)
			{
				Polyline p = o as Polyline;
				if (o is Entity && !(o is PointList))
				{
					su.Add((Entity)o, (p != null && p.Closed) || o is Region || o is Circle);
				}
			}
			su.TrimShapes(inout);
			List<Polyline> result = new List<Polyline>(su.Segments);
			foreach (ShapeUnionItem2 item in su.UnionItems)
			{
				if (!item.Immutable && !item.Suppress && (item.Segments == null || item.Segments.Count == 0))
				{
					result.Add(new Polyline(item.Shape));
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// Every point where two selected shapes (or one with itself) cross.
		/// </summary>
		public static Point2F[] IntersectionPoints(object[] sel)
		{
			double tol = ElroBexConfig.Defaults.GeneralTolerance;
			List<Polyline> polys = _AllPolylines(sel);
			List<Point2F> result = new List<Point2F>();
			for (int i = 0; i < polys.Count; i++)
			{
				for (int j = i; j < polys.Count; j++)
				{
					foreach (Point2F p in Polyline.PolylineIntersections(polys[i], polys[j], tol))
					{
						bool known = false;
						foreach (Point2F q in result)
						{
							known = known || Point2F.Distance(p, q) <= tol;
						}
						if (!known)
						{
							result.Add(p);
						}
					}
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// The selected shapes as polylines broken at every point where they cross.
		/// </summary>
		public static Polyline[] BreakAtIntersections(object[] sel)
		{
			double tol = ElroBexConfig.Defaults.GeneralTolerance;
			Point2F[] points = IntersectionPoints(sel);
			List<Polyline> result = new List<Polyline>();
			foreach (Polyline p in _AllPolylines(sel))
			{
				result.AddRange(p.SplitAtPoints(points, tol));
			}
			return result.ToArray();
		}

		/// <summary>
		/// The selected polylines broken where they meet, each repeated piece kept once and the
		/// pieces joined again.
		/// </summary>
		public static Polyline[] RemoveOverlaps(object[] sel)
		{
			double tol = ElroBexConfig.Defaults.GeneralTolerance;
			List<Polyline> polys = _Polylines(sel).ConvertAll(p => p);
			List<Point2F> cuts = new List<Point2F>(IntersectionPoints(polys.ToArray()));
			foreach (Polyline p in polys)
			{
				foreach (PolylineItem pi in p.Points)
				{
					cuts.Add(pi.Point);
				}
			}
			ShapeList list = new ShapeList();
			// Segment by segment: SplitAtPoints cuts at each point once, so a polyline that runs
			// back over itself would keep its overlaps.
			foreach (Polyline p in polys)
			{
				for (int i = 0; i < p.NumSegments; i++)
				{
					Polyline seg = new Polyline(p);
					seg.Points = new PolylineItemList();
					seg.Closed = false;
					seg.Add(p.Points[i].Point, p.Points[i].Bulge);
					seg.Add(p.Points[(i + 1) % p.Points.Count].Point);
					foreach (Polyline piece in seg.SplitAtPoints(cuts.ToArray(), tol))
					{
						piece.ID = 0;
						list.Add(new ShapeListItem(list.Count, piece));
					}
				}
			}
			List<Polyline> result = new List<Polyline>();
			foreach (ShapeListItem item in list.RemoveDuplicates(tol).Join(tol))
			{
				result.Add((Polyline)item.Shape);
			}
			return result.ToArray();
		}

		/// <summary>
		/// Opens the closed polyline at the nearest place to p and closes it again there, so it
		/// starts at that place; false for an open polyline.
		/// </summary>
		public static bool SetStart(Polyline p, Point2F start)
		{
			if (!p.Closed || p.NumSegments == 0)
			{
				return false;
			}
			Point2F nearest = Point2F.Undefined;
			double best = double.MaxValue;
			for (int i = 0; i < p.NumSegments; i++)
			{
				object seg = p.GetSegment(i);
				double d = 0.0;
				Point2F np = seg is Arc2F ? ((Arc2F)seg).NearestPoint(start, ref d) : ((Line2F)seg).NearestPoint(start, ref d);
				if (d < best)
				{
					best = d;
					nearest = np;
				}
			}
			Polyline[] pieces = p.SplitAtPoints(new Point2F[] { nearest }, ElroBexConfig.Defaults.GeneralTolerance);
			if (pieces.Length != 1)
			{
				return false;
			}
			Polyline opened = pieces[0];
			opened.Points.RemoveAt(opened.Points.Count - 1);
			p.Points = opened.Points;
			return true;
		}

		/// <summary>
		/// The entity as polylines in its own coordinates: Polyline copied, Region outline and
		/// holes, Line, Arc, Circle, text, spline, other IToPolylines shapes; none for the rest.
		/// </summary>
		public static Polyline[] GetPolylines(Entity e)
		{
			List<Polyline> result = new List<Polyline>();
			if (e is Polyline)
			{
				result.Add(new Polyline((Polyline)e));
			}
			else if (e is Region)
			{
				Region r = (Region)e;
				if (r.OuterCurve != null)
				{
					result.Add(new Polyline(r.OuterCurve));
				}
				foreach (Polyline hole in r.HoleCurves)
				{
					result.Add(new Polyline(hole));
				}
			}
			else if (e is Circle)
			{
				result.Add(((Circle)e).ToPolyline());
			}
			else if (e is MText)
			{
				foreach (Region r in ((MText)e).ToRegions())
				{
					result.AddRange(GetPolylines(r));
				}
			}
			else if (e is Spline)
			{
				result.Add(((Spline)e).ToPolyline(ElroBexConfig.Defaults.SplineToPolylineTolerance));
			}
			else if (e is IToPolylines && ((IToPolylines)e).CanConvertToPolylines)
			{
				Polyline[] polys = ((IToPolylines)e).ConvertToPolylines(false);
				if (polys != null)
				{
					result.AddRange(polys);
				}
			}
			foreach (Polyline p in result)
			{
				if (!(e is Polyline) && !(e is Circle))
				{
					p.Transform = new Matrix4x4F(e.Transform);
				}
				p.ID = 0;
			}
			return result.ToArray();
		}

		/// <summary>
		/// One polyline of the entity, picked by the identifier ShapeUnioner2 gives it: SubItem1
		/// the piece, SubItem2 -1 the outline or the hole index.
		/// </summary>
		public static Polyline GetPolyline(Entity e, bool apply_transformations, bool copy, EntityIdentifier id)
		{
			Polyline result = null;
			if (e is Polyline)
			{
				result = (Polyline)e;
			}
			else if (e is Region || e is MText)
			{
				Region r = e is Region ? (Region)e : null;
				if (e is MText)
				{
					Region[] regions = ((MText)e).ToRegions();
					r = id.SubItem1 >= 0 && id.SubItem1 < regions.Length ? regions[id.SubItem1] : null;
				}
				if (r != null)
				{
					result = id.SubItem2 < 0 ? r.OuterCurve : id.SubItem2 < r.HoleCurves.Length ? r.HoleCurves[id.SubItem2] : null;
				}
			}
			else
			{
				Polyline[] polys = GetPolylines(e);
				int index = Math.Max(id.SubItem1, 0);
				result = index < polys.Length ? polys[index] : null;
			}
			if (result == null)
			{
				return null;
			}
			if (copy || apply_transformations)
			{
				result = new Polyline(result);
			}
			if (apply_transformations)
			{
				Matrix4x4F m = e is Polyline || e is Circle ? result.Transform : e.Transform;
				if (!m.IsIdentity() && result.ApplyTransformation(m))
				{
					result.Transform = Matrix4x4F.Identity;
				}
			}
			return result;
		}

		/// <summary>
		/// The polyline moved sideways by distance, arcs kept: to the right of its direction of
		/// travel for a positive distance (outwards for a counter-clockwise closed outline), through
		/// the XPolyline offset, which drops the loops that cross themselves. When the offset splits
		/// into several loops this is the longest; OffsetPolylines gives them all. Null when nothing
		/// is left.
		/// </summary>
		public static Polyline OffsetPolyline(Polyline src, double distance)
		{
			Polyline result = null;
			foreach (Polyline p in OffsetPolylines(src, distance))
			{
				if (result == null || p.GetPerimeter() > result.GetPerimeter())
				{
					result = p;
				}
			}
			return result;
		}

		/// <summary>
		/// Every loop (or open run) of the polyline moved sideways by distance, as OffsetPolyline.
		/// </summary>
		public static Polyline[] OffsetPolylines(Polyline src, double distance)
		{
			List<Polyline> result = new List<Polyline>();
			foreach (XPolyline x in new XPolyline(src).Offset(distance))
			{
				Polyline p = x.ToPolyline();
				p.Transform = new Matrix4x4F(src.Transform);
				result.Add(p);
			}
			return result.ToArray();
		}
		#endregion

		#region Helpers
		private static void _Offset(ICADView view, bool open)
		{
			object[] sel = _Selection(view);
			if (sel == null)
			{
				return;
			}
			object value = ThisApplication.PromptForValue("Offset", "Offset distance", typeof(double));
			if (value == null)
			{
				return;
			}
			_Replace(view, "Offset", Offset(sel, Convert.ToDouble(value), open), null);
		}

		/// <summary>
		/// The selected shapes moved outwards by distance (inwards when negative); open
		/// polylines go to the right of their direction. With open, closed shapes are offset as
		/// open ones: to their right and not joined round their start.
		/// </summary>
		public static Polyline[] Offset(object[] sel, double distance, bool open)
		{
			List<Polyline> result = new List<Polyline>();
			foreach (Polyline p in _AllPolylines(sel))
			{
				Polyline src = p;
				double d = distance;
				if (open && p.Closed)
				{
					src = new Polyline(p);
					src.Closed = false;
					src.Add(p.FirstPoint);
				}
				else if (p.Closed && p.Direction == RotationDirection.CW)
				{
					d = -distance;
				}
				result.AddRange(OffsetPolylines(src, d));
			}
			return result.ToArray();
		}

		private static Polyline[] _Results(ShapeUnioner2 su)
		{
			List<Polyline> result = new List<Polyline>(su.JoinedSegments);
			result.AddRange(su.Segments);
			foreach (ShapeUnionItem2 item in su.UnionItems)
			{
				// shapes that met nothing and were kept whole
				if (!item.Immutable && !item.Suppress && (item.Segments == null || item.Segments.Count == 0))
				{
					result.Add(new Polyline(item.Shape));
				}
			}
			return result.ToArray();
		}

		private static List<Polyline> _Polylines(object[] sel)
		{
			List<Polyline> result = new List<Polyline>();
			foreach (object o in sel)
			{
				if (o is Polyline)
				{
					result.Add((Polyline)o);
				}
			}
			return result;
		}

		private static List<Polyline> _AllPolylines(object[] sel)
		{
			List<Polyline> result = new List<Polyline>();
			foreach (object o in sel)
			{
				if (o is Entity && !(o is PointList))
				{
					// in drawing coordinates; a shape whose transform would bend its arcs is left out
					foreach (Polyline p in GetPolylines((Entity)o))
					{
						if (p.Transform.IsIdentity() || p.ApplyTransformation(p.Transform))
						{
							p.Transform = Matrix4x4F.Identity;
							result.Add(p);
						}
					}
				}
			}
			return result;
		}

		private static List<Entity> _Sources(object[] sel)
		{
			List<Entity> result = new List<Entity>();
			foreach (object o in sel)
			{
				if (o is Entity && !(o is PointList))
				{
					result.Add((Entity)o);
				}
			}
			return result;
		}

		/// <summary>
		/// The view's selection, or null after telling the user that nothing is selected.
		/// </summary>
		internal static object[] _Selection(ICADView view)
		{
			object[] sel = view == null ? null : view.SelectedEntities;
			if (sel == null || sel.Length == 0)
			{
				ThisApplication.MsgBox(TextTranslation.Resource("SELECT_OBJECTS_FIRST"));
				return null;
			}
			return sel;
		}

		/// <summary>
		/// One undo step: the sources leave the drawing and the results go on the active layer.
		/// </summary>
		internal static void _Replace(ICADView view, string name, IEnumerable<Entity> results, IEnumerable<Entity> sources)
		{
			CADFile doc = view.CADFile;
			UndoBuffer undo = ElroBexUI.MainUI.UndoBuffer;
			undo.AddUndoPoint(name);
			List<Layer> recorded = new List<Layer>();
			Layer active = doc.EnsureActiveLayer(true);
			recorded.Add(active);
			undo.Add(active.Entities);
			if (sources != null)
			{
				foreach (Entity e in sources)
				{
					Layer layer = e.Parent as Layer;
					if (layer != null && !recorded.Contains(layer))
					{
						recorded.Add(layer);
						undo.Add(layer.Entities);
					}
					doc.RemovePrimitive(e);
				}
			}
			List<Entity> added = new List<Entity>();
			foreach (Entity e in results)
			{
				e.ID = 0;
				doc.Add(e);
				added.Add(e);
			}
			// The results are the new selection, so removed sources are no longer selected.
			view.ClearSelections();
			view.Select(added);
			view.RefreshView();
		}

		/// <summary>
		/// Changes each selected polyline in place, each recorded for undo first.
		/// </summary>
		internal static void _InPlace(ICADView view, string name, Func<Polyline, bool> change)
		{
			object[] sel = _Selection(view);
			if (sel == null)
			{
				return;
			}
			UndoBuffer undo = ElroBexUI.MainUI.UndoBuffer;
			undo.AddUndoPoint(name);
			foreach (Polyline p in _Polylines(sel))
			{
				undo.Add(p, "Points", true);
				change(p);
				p.Update();
			}
			view.CADFile.OnModified();
			view.RefreshView();
		}
		#endregion
	}
}
