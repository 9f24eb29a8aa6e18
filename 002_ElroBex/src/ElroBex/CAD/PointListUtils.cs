using System;
using System.Collections.Generic;
using ElroBex.Geom;
using ElroBex.UI;
using ElroBex.Util;

namespace ElroBex.CAD
{
	/// <summary>
	/// Draw > Points menu: point lists made from geometry or read from a text file.
	/// </summary>
	public static class PointListUtils
	{
		/// <summary>
		/// Divide: each selected shape gets points dividing it into the asked number of equal
		/// parts.
		/// </summary>
		public static void InsertPointlistFromGeometry()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			List<Polyline> polys = _Shapes(view);
			if (polys == null)
			{
				return;
			}
			object value = ThisApplication.PromptForValue("Divide", "Number of parts", typeof(int));
			if (value == null)
			{
				return;
			}
			int parts = Convert.ToInt32(value);
			_Add(view, "Divide", polys.ConvertAll(p => Divide(p, parts)));
		}

		/// <summary>
		/// Step: points every asked distance along each selected shape, from its start.
		/// </summary>
		public static void InsertPointlistFromGeometrySteps()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			List<Polyline> polys = _Shapes(view);
			if (polys == null)
			{
				return;
			}
			object value = ThisApplication.PromptForValue("Step", "Step distance", typeof(double));
			if (value == null)
			{
				return;
			}
			double step = Convert.ToDouble(value);
			_Add(view, "Step", polys.ConvertAll(p => Steps(p, step)));
		}

		/// <summary>
		/// Fill: a grid of points of the asked spacing inside the selected regions; with offset
		/// the points are stepped along the region's inside offsets instead.
		/// </summary>
		public static void InsertPointlistFillGeometry(bool offset)
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			List<Region> regions = RegionUtils.SelectedRegions(view);
			if (regions == null)
			{
				return;
			}
			object value = ThisApplication.PromptForValue("Fill", "Spacing", typeof(double));
			if (value == null)
			{
				return;
			}
			double spacing = Convert.ToDouble(value);
			List<PointList> result = new List<PointList>();
			foreach (Region r in regions)
			{
				PointList pl = offset ? FillOffset(r, spacing) : Fill(r, spacing);
				pl.Transform = new Matrix4x4F(r.Transform);
				result.Add(pl);
			}
			_Add(view, "Fill", result);
		}

		/// <summary>
		/// The centres of the selected circles and arcs, and the middle of the extent of every
		/// other selected object.
		/// </summary>
		public static void CreatePointlistFromCenters()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			object[] sel = PolylineUtils._Selection(view);
			if (sel == null)
			{
				return;
			}
			_Add(view, "Centers", new List<PointList> { Centers(sel) });
		}

		/// <summary>
		/// The lowest and highest corner of the selection's extent.
		/// </summary>
		public static void CreatePointlistFromExtrema()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			object[] sel = PolylineUtils._Selection(view);
			if (sel == null)
			{
				return;
			}
			_Add(view, "Extents", new List<PointList> { Extents(sel) });
		}

		/// <summary>
		/// From Text File: the points a pattern (asked for by TextFileToPointList) finds in the
		/// file, as one point list on the active layer.
		/// </summary>
		public static void InsertPointListFromTextFile()
		{
			System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
			dlg.Filter = "Text Files (*.txt,*.csv)|*.txt;*.csv|All Files (*.*)|*.*";
			if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}
			PointList pl = new TextFileToPointList(dlg.FileName).ParsePoints();
			if (pl == null)
			{
				return;
			}
			ElroBex.UI.ICADView view = ElroBex.UI.ElroBexUI.MainUI.ActiveView;
			ElroBex.UI.ElroBexUI.MainUI.UndoBuffer.AddUndoPoint("Points From Text File");
			ElroBex.UI.ElroBexUI.MainUI.UndoBuffer.Add(view.CADFile.EnsureActiveLayer(true).Entities);
			view.CADFile.Add(pl);
			view.RefreshView();
		}

		#region Operations on values
		public static PointList Divide(Polyline p, int parts)
		{
			PointList pl = new PointList();
			pl.Transform = new Matrix4x4F(p.Transform);
			if (parts < 1)
			{
				return pl;
			}
			double length = p.GetPerimeter();
			// a closed shape's last point would repeat its first
			int count = p.Closed ? parts - 1 : parts;
			for (int i = 0; i <= count; i++)
			{
				Point3F pt = p.PointAtLength(length * i / parts);
				pl.Add(pt.X, pt.Y, pt.Z);
			}
			return pl;
		}

		public static PointList Steps(Polyline p, double step)
		{
			PointList pl = new PointList();
			pl.Transform = new Matrix4x4F(p.Transform);
			if (step <= 0.0)
			{
				return pl;
			}
			double length = p.GetPerimeter();
			for (double d = 0.0; d <= length + 1E-9; d += step)
			{
				if (p.Closed && d > 0.0 && d >= length - 1E-9)
				{
					break;
				}
				Point3F pt = p.PointAtLength(d);
				pl.Add(pt.X, pt.Y, pt.Z);
			}
			return pl;
		}

		/// <summary>
		/// Grid points spacing apart over the region's extent, the first half a spacing in, that
		/// lie inside the outline and outside every hole.
		/// </summary>
		public static PointList Fill(Region r, double spacing)
		{
			PointList pl = new PointList();
			if (spacing <= 0.0 || r.OuterCurve == null)
			{
				return pl;
			}
			Point3F min = Point3F.Undefined, max = Point3F.Undefined;
			r.OuterCurve.GetExtrema(ref min, ref max, null);
			double z = r.OuterCurve.FirstPoint.Z;
			for (double y = min.Y + spacing / 2.0; y < max.Y; y += spacing)
			{
				for (double x = min.X + spacing / 2.0; x < max.X; x += spacing)
				{
					Point2F p = new Point2F(x, y);
					if (_Inside(r, p))
					{
						pl.Add(p.X, p.Y, z);
					}
				}
			}
			return pl;
		}

		/// <summary>
		/// Points spacing apart along the region's inside offsets (Fill Region's offsets).
		/// </summary>
		public static PointList FillOffset(Region r, double spacing)
		{
			PointList pl = new PointList();
			foreach (Polyline p in RegionUtils.RegionFill(r, RegionFillStyles.InsideOutsideOffsets, spacing))
			{
				pl.Points.AddRange(Steps(p, spacing).Points);
			}
			return pl;
		}

		public static PointList Centers(object[] sel)
		{
			PointList pl = new PointList();
			foreach (object o in sel)
			{
				Point3F c;
				if (o is Circle)
				{
					c = ((Circle)o).Point * ((Circle)o).Transform;
				}
				else if (o is Arc)
				{
					c = ((Arc)o).Point * ((Arc)o).Transform;
				}
				else if (o is Entity)
				{
					Extremas ex = new Extremas((Entity)o, true);
					if (ex.IsUndefined)
					{
						continue;
					}
					c = ex.Mid;
				}
				else
				{
					continue;
				}
				pl.Add(c.X, c.Y, c.Z);
			}
			return pl;
		}

		public static PointList Extents(object[] sel)
		{
			List<Entity> ents = new List<Entity>();
			foreach (object o in sel)
			{
				if (o is Entity)
				{
					ents.Add((Entity)o);
				}
			}
			Extremas ex = new Extremas(ents, true);
			PointList pl = new PointList();
			if (!ex.IsUndefined)
			{
				pl.Add(ex.Min.X, ex.Min.Y, ex.Min.Z);
				pl.Add(ex.Max.X, ex.Max.Y, ex.Max.Z);
			}
			return pl;
		}
		#endregion

		private static bool _Inside(Region r, Point2F p)
		{
			if (!r.OuterCurve.PointInside(p))
			{
				return false;
			}
			foreach (Polyline hole in r.HoleCurves)
			{
				if (hole.PointInside(p))
				{
					return false;
				}
			}
			return true;
		}

		private static List<Polyline> _Shapes(ICADView view)
		{
			object[] sel = PolylineUtils._Selection(view);
			if (sel == null)
			{
				return null;
			}
			List<Polyline> result = new List<Polyline>();
			foreach (object o in sel)
			{
				if (o is Entity && !(o is PointList))
				{
					result.AddRange(PolylineUtils.GetPolylines((Entity)o));
				}
			}
			return result;
		}

		private static void _Add(ICADView view, string name, List<PointList> lists)
		{
			List<Entity> result = new List<Entity>();
			foreach (PointList pl in lists)
			{
				if (pl.Points.Count > 0)
				{
					result.Add(pl);
				}
			}
			PolylineUtils._Replace(view, name, result, null);
		}
	}
}
