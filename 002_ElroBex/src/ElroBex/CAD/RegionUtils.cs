using System;
using System.Collections.Generic;
using ElroBex.Geom;
using ElroBex.UI;
using ElroBex.Util;

namespace ElroBex.CAD
{
	/// <summary>
	/// Region creation and the Fill Region menu.
	/// </summary>
	public static class RegionUtils
	{
		/// <summary>
		/// Joins the selected shapes and turns the closed loops into regions, inner loops as
		/// holes of the loops around them.
		/// </summary>
		public static void InsertRegionFromGeometry(ICADView view)
		{
			object[] sel = view == null ? null : view.SelectedEntities;
			List<Region> regions = sel == null ? new List<Region>() : RegionsFromGeometry(sel);
			if (regions.Count == 0)
			{
				ThisApplication.MsgBox(TextTranslation.Resource("SELECT_CLOSED_SHAPES"));
				return;
			}
			PolylineUtils._Replace(view, "Convert To Region", regions.ConvertAll(r => (Entity)r), null);
		}

		public static List<Region> RegionsFromGeometry(object[] sel)
		{
			ShapeList list = new ShapeList();
			foreach (object o in sel)
			{
				if (o is Entity && !(o is PointList) && !(o is Region))
				{
					foreach (Polyline p in PolylineUtils.GetPolylines((Entity)o))
					{
						if (p.Transform.IsIdentity() || p.ApplyTransformation(p.Transform))
						{
							p.Transform = Matrix4x4F.Identity;
							list.Add(new ShapeListItem(list.Count, p));
						}
					}
				}
			}
			List<Region> result = new List<Region>();
			foreach (ShapeListItem item in list.Join(ElroBexConfig.Defaults.GeneralTolerance).DetectRegions(true))
			{
				if (item.Shape is Region)
				{
					result.Add((Region)item.Shape);
				}
			}
			return result;
		}

		public static void RegionFill_InsideOffset(ICADView view)
		{
			_Fill(view, RegionFillStyles.InsideOffsets);
		}

		public static void RegionFill_OutsideOffset(ICADView view)
		{
			_Fill(view, RegionFillStyles.OutsideOffsets);
		}

		public static void RegionFill_InsideOutsideOffset(ICADView view)
		{
			_Fill(view, RegionFillStyles.InsideOutsideOffsets);
		}

		public static void RegionFill_HorizontalHatch(ICADView view)
		{
			_Fill(view, RegionFillStyles.HorizontalHatch);
		}

		public static void RegionFill_VerticalHatch(ICADView view)
		{
			_Fill(view, RegionFillStyles.VerticalHatch);
		}

		/// <summary>
		/// The selected regions, with the selected closed polylines and circles as regions
		/// without holes; null, after a message, when there are none.
		/// </summary>
		internal static List<Region> SelectedRegions(ICADView view)
		{
			List<Region> result = new List<Region>();
			object[] sel = view == null ? null : view.SelectedEntities;
			if (sel != null)
			{
				foreach (object o in sel)
				{
					if (o is Region)
					{
						result.Add((Region)o);
					}
					else if ((o is Polyline && ((Polyline)o).Closed) || o is Circle)
					{
						Polyline p = PolylineUtils.GetPolylines((Entity)o)[0];
						Region r = new Region(p);
						r.Transform = p.Transform;
						p.Transform = Matrix4x4F.Identity;
						result.Add(r);
					}
				}
			}
			if (result.Count == 0)
			{
				ThisApplication.MsgBox(TextTranslation.Resource("SELECT_CLOSED_SHAPES"));
				return null;
			}
			return result;
		}

		private static void _Fill(ICADView view, RegionFillStyles style)
		{
			List<Region> regions = SelectedRegions(view);
			if (regions == null)
			{
				return;
			}
			object value = ThisApplication.PromptForValue("Fill Region", "Step", typeof(double));
			if (value == null)
			{
				return;
			}
			double step = Convert.ToDouble(value);
			List<Entity> result = new List<Entity>();
			foreach (Region r in regions)
			{
				foreach (Polyline p in RegionFill(r, style, step))
				{
					p.Transform = new Matrix4x4F(r.Transform);
					result.Add(p);
				}
			}
			PolylineUtils._Replace(view, "Fill Region", result, null);
		}

		/// <summary>
		/// The fill of the region with the given step: offsets of the outline inwards and/or of
		/// the holes outwards, step apart and the first half a step from the curve, while they
		/// stay inside the region; or hatch lines step apart, cut to the region.
		/// </summary>
		public static Polyline[] RegionFill(Region r, RegionFillStyles style, double step)
		{
			if (step <= 0.0)
			{
				return new Polyline[0];
			}
			if (style == RegionFillStyles.HorizontalHatch || style == RegionFillStyles.VerticalHatch)
			{
				return Hatch(r, style == RegionFillStyles.HorizontalHatch ? HatchDirections.Horizontal : HatchDirections.Vertical, step);
			}
			List<Polyline> result = new List<Polyline>();
			if (style != RegionFillStyles.OutsideOffsets)
			{
				result.AddRange(_Offsets(r, r.OuterCurve, -step, r));
			}
			if (style != RegionFillStyles.InsideOffsets)
			{
				foreach (Polyline hole in r.HoleCurves)
				{
					result.AddRange(_Offsets(r, hole, step, r));
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// Offsets of curve (outwards for a positive step) until they leave the region or turn
		/// inside out.
		/// </summary>
		private static List<Polyline> _Offsets(Region r, Polyline curve, double step, Region within)
		{
			List<Polyline> result = new List<Polyline>();
			double d = step / 2.0;
			double lastArea = Math.Abs(curve.SignedArea());
			Point3F rmin = Point3F.Undefined, rmax = Point3F.Undefined;
			within.OuterCurve.GetExtrema(ref rmin, ref rmax, null);
			for (int guard = 0; guard < 10000; guard++, d += step)
			{
				Polyline[] o = PolylineUtils.Offset(new object[] { curve }, d, false);
				if (o.Length == 0)
				{
					break;
				}
				Polyline p = o[0];
				double area = Math.Abs(p.SignedArea());
				bool shrinking = step < 0.0;
				if (p.Direction != curve.Direction || (shrinking ? area >= lastArea : area <= lastArea) || area < 1E-12)
				{
					break;
				}
				Point3F min = Point3F.Undefined, max = Point3F.Undefined;
				p.GetExtrema(ref min, ref max, null);
				if (min.X < rmin.X || min.Y < rmin.Y || max.X > rmax.X || max.Y > rmax.Y || _CrossesCurves(within, p))
				{
					break;
				}
				lastArea = area;
				result.Add(p);
			}
			return result;
		}

		private static bool _CrossesCurves(Region r, Polyline p)
		{
			double tol = ElroBexConfig.Defaults.GeneralTolerance;
			if (Polyline.PolylineIntersections(r.OuterCurve, p, tol).Length > 0)
			{
				return true;
			}
			foreach (Polyline hole in r.HoleCurves)
			{
				if (Polyline.PolylineIntersections(hole, p, tol).Length > 0 || p.PolylineInsidePolyline(hole) == false && hole.PolylineInsidePolyline(p))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Lines step apart across the region's extent, the first half a step in, cut to the
		/// inside of the region (ShapeUnioner2.TrimShapes with the region's curves fixed).
		/// </summary>
		public static Polyline[] Hatch(Region r, HatchDirections dir, double step)
		{
			Point3F min = Point3F.Undefined, max = Point3F.Undefined;
			r.OuterCurve.GetExtrema(ref min, ref max, null);
			double z = r.OuterCurve.FirstPoint.Z;
			ShapeUnioner2 su = new ShapeUnioner2();
			su.Add(r, true);
			int id = 1;
			if (dir == HatchDirections.Horizontal)
			{
				for (double y = min.Y + step / 2.0; y < max.Y; y += step)
				{
					Polyline l = new Polyline();
					l.Add(min.X - step, y, z);
					l.Add(max.X + step, y, z);
					su.Add(l, false, new EntityIdentifier(++id, 0, -1));
				}
			}
			else
			{
				for (double x = min.X + step / 2.0; x < max.X; x += step)
				{
					Polyline l = new Polyline();
					l.Add(x, min.Y - step, z);
					l.Add(x, max.Y + step, z);
					su.Add(l, false, new EntityIdentifier(++id, 0, -1));
				}
			}
			su.TrimShapes('o');
			return su.Segments.ToArray();
		}
	}
}
