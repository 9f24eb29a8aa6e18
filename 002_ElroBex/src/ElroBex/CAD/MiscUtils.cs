using System;
using System.Collections.Generic;
using System.Globalization;
using ElroBex.Geom;
using ElroBex.UI;
using ElroBex.Util;
using KeyPromptEdit;
using MoveSelection;
using RotateEditing;

namespace ElroBex.CAD
{
	/// <summary>
	/// Transform menu operations on the active view's selection.
	/// </summary>
	public static class MiscUtils
	{
		#region Menu commands
		/// <summary>
		/// Moves the selection from a picked base point to a picked destination.
		/// </summary>
		public static void TranslateObjects()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			if (_Selected(view) != null)
				view.SetEditMode(new MoveSelectionEditMode(view));
		}

		/// <summary>
		/// Turns the selection about a picked centre, from a reference point to the end point.
		/// </summary>
		public static void RotateObjects()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			if (_Selected(view) != null)
				view.SetEditMode(new RotateEditMode(view));
		}

		/// <summary>
		/// Resizes the selection about the centre of its extents: "150%" scales by a percentage,
		/// a plain number is the new width (or height, for a selection without width).
		/// </summary>
		public static void ScaleObjects()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			Entity[] sel = _Selected(view);
			if (sel == null)
				return;
			Extremas ext = new Extremas(sel);
			if (ext.IsUndefined)
				return;
			object value = ThisApplication.PromptForValue("Resize", TextTranslation.Translate("New width, or a percentage (e.g. 50%)"), typeof(string));
			if (value == null)
				return;
			string text = ((string)value).Trim();
			ResizeMethodOptions method = text.EndsWith("%") ? ResizeMethodOptions.Percent : ResizeMethodOptions.Size;
			double amount;
			if (!double.TryParse(text.TrimEnd('%'), NumberStyles.Float, CultureInfo.InvariantCulture, out amount) || amount <= 0.0)
			{
				ThisApplication.MsgBox(string.Format(TextTranslation.Translate("\"{0}\" is not a size."), text));
				return;
			}
			double span = ext.SpanX > 0.0 ? ext.SpanX : ext.SpanY;
			double factor = method == ResizeMethodOptions.Percent ? amount / 100.0 : (span > 0.0 ? amount / span : 1.0);
			Transform(view, "Resize", sel, ScaleAbout(new Point3F(ext.MidX, ext.MidY, ext.MidZ), factor));
		}

		/// <summary>
		/// Lines the selected entities up with the first selected one, on the side typed: (l)eft,
		/// (r)ight, (t)op, (b)ottom, (h)orizontal or (v)ertical centre.
		/// </summary>
		public static void ShowAlignUI()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			Entity[] sel = _Selected(view);
			if (sel == null)
				return;
			KeyPromptEditMode em = new KeyPromptEditMode(view, TextTranslation.Translate("Align with the first selected: (l)eft, (r)ight, (t)op, (b)ottom, (h)orizontal or (v)ertical centre"), "lrtbhv");
			em.OnReturnOK += delegate
			{
				Align(view, sel, (char)em.ReturnValue);
			};
			view.SetEditMode(em);
		}

		/// <summary>
		/// Flips the selection about the centre of its extents: (x) left to right, (y) top to
		/// bottom.
		/// </summary>
		public static void MirrorObjects()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			Entity[] sel = _Selected(view);
			if (sel == null)
				return;
			KeyPromptEditMode em = new KeyPromptEditMode(view, TextTranslation.Translate("Mirror: (x) left to right or (y) top to bottom"), "xy");
			em.OnReturnOK += delegate
			{
				Extremas ext = new Extremas(sel);
				if (!ext.IsUndefined)
					Transform(view, "Mirror", sel, MirrorAbout(new Point3F(ext.MidX, ext.MidY, ext.MidZ), (char)em.ReturnValue == 'x'));
			};
			view.SetEditMode(em);
		}

		/// <summary>
		/// Copies the selection in a grid of the asked columns and rows and spacings.
		/// </summary>
		public static void ArrayCopy()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			Entity[] sel = _Selected(view);
			if (sel == null)
				return;
			object cols = ThisApplication.PromptForValue("Array Copy Columns", TextTranslation.Translate("Number of columns"), typeof(int));
			if (cols == null) return;
			object rows = ThisApplication.PromptForValue("Array Copy Rows", TextTranslation.Translate("Number of rows"), typeof(int));
			if (rows == null) return;
			double dx = CADUtils._Ask("Array Copy X", "Distance between columns");
			if (double.IsNaN(dx)) return;
			double dy = CADUtils._Ask("Array Copy Y", "Distance between rows");
			if (double.IsNaN(dy)) return;
			CADUtils.AddDrawn(view, "Array Copy", ArrayCopies(sel, (int)cols, (int)rows, dx, dy).ToArray());
		}

		/// <summary>
		/// Copies the selection about a picked centre: the asked number of items in all,
		/// spread over the asked angle.
		/// </summary>
		public static void PolarArrayCopy()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			Entity[] sel = _Selected(view);
			if (sel == null)
				return;
			PointSelectEditMode em = new PointSelectEditMode(view);
			em.Prompt = TextTranslation.Translate("Polar array: pick the centre");
			em.OnReturnOK += delegate
			{
				if (!(em.ReturnValue is Point3F))
					return;
				object count = ThisApplication.PromptForValue("Polar Array Count", TextTranslation.Translate("Number of items, the original included"), typeof(int));
				if (count == null) return;
				double angle = CADUtils._Ask("Polar Array Angle", "Angle to fill in degrees (360 for a full circle)");
				if (double.IsNaN(angle)) return;
				CADUtils.AddDrawn(view, "Polar Array Copy", PolarCopies(sel, (Point3F)em.ReturnValue, (int)count, angle).ToArray());
			};
			view.SetEditMode(em);
		}

		/// <summary>
		/// Moves the selection so that the centre of its extents lies at the origin (X and Y).
		/// </summary>
		public static void OldCenterObjects()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			Entity[] sel = _Selected(view);
			if (sel == null)
				return;
			Extremas ext = new Extremas(sel);
			if (!ext.IsUndefined)
				Transform(view, "Center", sel, _Translation(-ext.MidX, -ext.MidY));
		}

		/// <summary>
		/// Moves the selection so that the mean of its points (vertices, centres) lies at the
		/// origin (X and Y).
		/// </summary>
		public static void CenterObjects()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			Entity[] sel = _Selected(view);
			if (sel == null)
				return;
			Point3F c = PointsCenter(sel);
			if (!c.IsUndefined)
				Transform(view, "Center", sel, _Translation(-c.X, -c.Y));
		}

		/// <summary>
		/// Bakes the transforms of the selected entities (of all, with nothing selected) into
		/// their coordinates; an entity that cannot take its transform keeps it.
		/// </summary>
		public static void ApplyTransformations()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			List<Entity> ents = new List<Entity>(view.Selection.ToEntityArray());
			if (ents.Count == 0 && view.CADFile != null)
			{
				foreach (Layer layer in view.CADFile.Layers)
					ents.AddRange(layer.Entities);
			}
			UndoBuffer undo = ElroBexUI.MainUI.UndoBuffer;
			undo.AddUndoPoint(TextTranslation.Translate("Apply Transformations"));
			foreach (Entity e in ents)
			{
				if (e.Transform.IsIdentity())
					continue;
				undo.Add(e);
				if (e.ApplyTransformation())
					e.Transform = Matrix4x4F.Identity;
			}
			_Done(view);
		}
		#endregion

		#region Transforms
		/// <summary>
		/// One undo step: each entity gets m after its own transform, baked into its coordinates
		/// when the settings say so and the entity can.
		/// </summary>
		public static void Transform(ICADView view, string name, Entity[] ents, Matrix4x4F m)
		{
			UndoBuffer undo = ElroBexUI.MainUI.UndoBuffer;
			undo.AddUndoPoint(TextTranslation.Translate(name));
			foreach (Entity e in ents)
			{
				undo.Add(e);
				_Transform(e, m);
			}
			_Done(view);
		}

		private static void _Transform(Entity e, Matrix4x4F m)
		{
			Matrix4x4F t = e.Transform * m;
			if (ElroBexConfig.Defaults.AutoApplyTransformations && e.ApplyTransformation(t))
				e.Transform = Matrix4x4F.Identity;
			else
				e.Transform = t;
		}

		private static Matrix4x4F _Translation(double dx, double dy)
		{
			Matrix4x4F m = new Matrix4x4F();
			m.Translate(dx, dy, 0.0);
			return m;
		}

		public static Matrix4x4F ScaleAbout(Point3F c, double factor)
		{
			Matrix4x4F m = _Translation(-c.X, -c.Y);
			m.Scale(factor, factor, factor);
			m.Translate(c.X, c.Y, 0.0);
			return m;
		}

		/// <summary>
		/// The flip about the vertical line through c (inX) or the horizontal one.
		/// </summary>
		public static Matrix4x4F MirrorAbout(Point3F c, bool inX)
		{
			Matrix4x4F m = _Translation(-c.X, -c.Y);
			m.Scale(inX ? -1.0 : 1.0, inX ? 1.0 : -1.0, 1.0);
			m.Translate(c.X, c.Y, 0.0);
			return m;
		}

		public static Matrix4x4F RotateAbout(Point3F c, double degrees)
		{
			Matrix4x4F m = _Translation(-c.X, -c.Y);
			m.RotZ(degrees * Math.PI / 180.0);
			m.Translate(c.X, c.Y, 0.0);
			return m;
		}

		/// <summary>
		/// Moves each entity after the first so its extents line up with the first one's on
		/// the side given by the key (l, r, t, b, h, v).
		/// </summary>
		public static void Align(ICADView view, Entity[] ents, char side)
		{
			Extremas target = new Extremas(ents[0]);
			if (target.IsUndefined)
				return;
			UndoBuffer undo = ElroBexUI.MainUI.UndoBuffer;
			undo.AddUndoPoint(TextTranslation.Translate("Align"));
			for (int i = 1; i < ents.Length; i++)
			{
				Extremas ext = new Extremas(ents[i]);
				if (ext.IsUndefined)
					continue;
				double dx = 0.0, dy = 0.0;
				switch (side)
				{
					case 'l': dx = target.Min.X - ext.Min.X; break;
					case 'r': dx = target.Max.X - ext.Max.X; break;
					case 't': dy = target.Max.Y - ext.Max.Y; break;
					case 'b': dy = target.Min.Y - ext.Min.Y; break;
					case 'h': dy = target.MidY - ext.MidY; break;
					case 'v': dx = target.MidX - ext.MidX; break;
				}
				undo.Add(ents[i]);
				_Transform(ents[i], _Translation(dx, dy));
			}
			_Done(view);
		}

		/// <summary>
		/// Copies of the entities in cols by rows places dx and dy apart, the originals' place
		/// left out.
		/// </summary>
		public static List<Entity> ArrayCopies(Entity[] ents, int cols, int rows, double dx, double dy)
		{
			List<Entity> result = new List<Entity>();
			for (int r = 0; r < rows; r++)
			{
				for (int c = 0; c < cols; c++)
				{
					if (r == 0 && c == 0)
						continue;
					foreach (Entity e in ents)
					{
						Entity copy = e.Clone();
						_Transform(copy, _Translation(c * dx, r * dy));
						result.Add(copy);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Copies of the entities turned about centre: count items in all over the angle (in
		/// degrees, counter-clockwise), the original being the first; a full circle is divided
		/// in count equal steps, a smaller angle in count - 1.
		/// </summary>
		public static List<Entity> PolarCopies(Entity[] ents, Point3F centre, int count, double angle)
		{
			List<Entity> result = new List<Entity>();
			if (count < 2)
				return result;
			double step = Math.Abs(Math.Abs(angle) - 360.0) < 1E-9 ? angle / count : angle / (count - 1);
			for (int i = 1; i < count; i++)
			{
				foreach (Entity e in ents)
				{
					Entity copy = e.Clone();
					_Transform(copy, RotateAbout(centre, step * i));
					result.Add(copy);
				}
			}
			return result;
		}

		/// <summary>
		/// The mean of the points one snaps to on the entities, each through its transform;
		/// undefined when there are none.
		/// </summary>
		public static Point3F PointsCenter(IEnumerable<Entity> ents)
		{
			double x = 0.0, y = 0.0, z = 0.0;
			int n = 0;
			foreach (Entity e in ents)
			{
				foreach (Point3F p in CADView._EntityPoints(e))
				{
					Point3F q = p * e.Transform;
					x += q.X;
					y += q.Y;
					z += q.Z;
					n++;
				}
			}
			return n == 0 ? Point3F.Undefined : new Point3F(x / n, y / n, z / n);
		}
		#endregion

		/// <summary>
		/// The selected entities, or null after telling the user that nothing is selected.
		/// </summary>
		private static Entity[] _Selected(ICADView view)
		{
			Entity[] sel = view.Selection.ToEntityArray();
			if (sel.Length == 0)
			{
				ThisApplication.MsgBox(TextTranslation.Resource("SELECT_OBJECTS_FIRST"));
				return null;
			}
			return sel;
		}

		private static void _Done(ICADView view)
		{
			if (view.CADFile != null)
				view.CADFile.OnModified();
			ElroBexUI.MainUI.ObjectProperties.Refresh();
			view.RefreshView();
		}
	}
}
