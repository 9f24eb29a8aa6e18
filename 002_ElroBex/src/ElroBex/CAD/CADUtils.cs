using System;
using System.Collections.Generic;
using ElroBex.Geom;
using ElroBex.UI;
using ElroBex.Util;
using PointEditing;
using PolylineEditing;
using RectangleCornerEditing;
using TwoPointEdit;

namespace ElroBex.CAD
{
	/// <summary>
	/// Draw menu shapes, fillet and entity editing.
	/// </summary>
	public static class CADUtils
	{
		/// <summary>
		/// Rounds the corners between straight segments of the selected polylines with the asked
		/// radius.
		/// </summary>
		public static void Fillet()
		{
			ElroBex.UI.ICADView view = ElroBex.UI.ElroBexUI.MainUI.ActiveView;
			if (PolylineUtils._Selection(view) == null)
			{
				return;
			}
			object value = ThisApplication.PromptForValue("Fillet", "Radius", typeof(double));
			if (value == null)
			{
				return;
			}
			double radius = Convert.ToDouble(value);
			PolylineUtils._InPlace(view, "Fillet", p => Fillet(p, radius) > 0);
		}

		/// <summary>
		/// Replaces each corner between two straight segments by an arc of the radius tangent to
		/// both; corners whose arc would need more than half of either segment stay. Returns the
		/// number of corners rounded.
		/// </summary>
		public static int Fillet(Polyline p, double radius)
		{
			int n = p.Points.Count;
			if (radius <= 0.0 || n < 3)
			{
				return 0;
			}
			PolylineItemList result = new PolylineItemList();
			int rounded = 0;
			for (int i = 0; i < n; i++)
			{
				PolylineItem v = p.Points[i];
				bool corner = p.Closed || (i > 0 && i < n - 1);
				PolylineItem prev = p.Points[(i + n - 1) % n];
				PolylineItem next = p.Points[(i + 1) % n];
				if (corner && prev.Bulge == 0.0 && v.Bulge == 0.0)
				{
					Vector2F u1 = new Vector2F(prev.Point, v.Point);
					Vector2F u2 = new Vector2F(v.Point, next.Point);
					double l1 = u1.Length, l2 = u2.Length;
					double turn = Math.Atan2(Vector2F.Determinant(u1, u2), Vector2F.DotProduct(u1, u2));
					double t = Math.Abs(radius * Math.Tan(turn / 2.0));
					if (l1 > 0.0 && l2 > 0.0 && Math.Abs(turn) > 1E-9 && Math.Abs(turn) < Math.PI - 1E-9 && t <= l1 / 2.0 + 1E-12 && t <= l2 / 2.0 + 1E-12)
					{
						Point3F a = new Point3F(v.Point.X - u1.X / l1 * t, v.Point.Y - u1.Y / l1 * t, v.Point.Z);
						Point3F b = new Point3F(v.Point.X + u2.X / l2 * t, v.Point.Y + u2.Y / l2 * t, v.Point.Z);
						result.Add(new PolylineItem(a, Math.Tan(turn / 4.0)));
						result.Add(new PolylineItem(b, 0.0));
						rounded++;
						continue;
					}
				}
				result.Add(new PolylineItem(v.Point, v.Bulge));
			}
			p.Points = result;
			return rounded;
		}

		#region Draw helpers
		/// <summary>
		/// Adds drawn entities to the active layer of the view's drawing as one undo step.
		/// </summary>
		public static void AddDrawn(ICADView view, string name, params Entity[] entities)
		{
			PolylineUtils._Replace(view, TextTranslation.Translate(name), entities, null);
		}

		/// <summary>
		/// Starts a two point pick with the prompt; done gets both points when the second is
		/// picked. The mode repeats until Escape.
		/// </summary>
		public static EditMode StartTwoPoints(ICADView view, string prompt, Action<Point3F, Point3F> done)
		{
			TwoPointEditMode em = new TwoPointEditMode(view);
			em.Prompt = prompt;
			em.OnReturnOK += delegate
			{
				Point3F[] pts = em.ReturnValue as Point3F[];
				if (pts != null && !pts[0].IsUndefined && !pts[1].IsUndefined)
				{
					done(pts[0], pts[1]);
				}
			};
			view.SetEditMode(em);
			return em;
		}

		/// <summary>
		/// Picks one point with the prompt; done gets it.
		/// </summary>
		private static void _PickPoint(ICADView view, string prompt, Action<Point3F> done)
		{
			PointSelectEditMode em = new PointSelectEditMode(view);
			em.Prompt = prompt;
			em.OnReturnOK += delegate
			{
				if (em.ReturnValue is Point3F)
				{
					done((Point3F)em.ReturnValue);
				}
			};
			view.SetEditMode(em);
		}

		/// <summary>
		/// Asks for a number; NaN when the user cancels.
		/// </summary>
		internal static double _Ask(string title, string prompt)
		{
			object value = ThisApplication.PromptForValue(title, TextTranslation.Translate(prompt), typeof(double));
			return value == null ? double.NaN : Convert.ToDouble(value);
		}
		#endregion

		#region Draw > More
		/// <summary>
		/// The outer tangent lines of the two selected circles or arcs.
		/// </summary>
		public static void DrawTangent()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			List<Circle2F> circles = new List<Circle2F>();
			foreach (object o in view.SelectedEntities)
			{
				Entity e = o as Entity;
				if (e is Circle)
					circles.Add(new Circle2F(((Circle)e).Point * e.Transform, ((Circle)e).Radius));
				else if (e is Arc)
					circles.Add(new Circle2F(((Arc)e).Point * e.Transform, ((Arc)e).Radius));
			}
			Line[] lines = circles.Count == 2 ? Tangents(circles[0], circles[1]) : null;
			if (lines == null)
			{
				ThisApplication.MsgBox(TextTranslation.Translate("Select two circles or arcs, neither inside the other."));
				return;
			}
			AddDrawn(view, "Tangent", lines);
		}

		/// <summary>
		/// The two outer tangent lines from circle a to circle b, touching points to touching
		/// points; null when one circle lies inside the other.
		/// </summary>
		public static Line[] Tangents(Circle2F a, Circle2F b)
		{
			double dx = b.Center.X - a.Center.X, dy = b.Center.Y - a.Center.Y;
			double d = Math.Sqrt(dx * dx + dy * dy);
			if (d <= Math.Abs(a.Radius - b.Radius))
			{
				return null;
			}
			double baseAngle = Math.Atan2(dy, dx);
			double offset = Math.Acos((a.Radius - b.Radius) / d);
			Line[] result = new Line[2];
			for (int i = 0; i < 2; i++)
			{
				double t = baseAngle + (i == 0 ? offset : -offset);
				double c = Math.Cos(t), s = Math.Sin(t);
				result[i] = new Line(new Point3F(a.Center.X + a.Radius * c, a.Center.Y + a.Radius * s, 0.0),
					new Point3F(b.Center.X + b.Radius * c, b.Center.Y + b.Radius * s, 0.0));
			}
			return result;
		}

		/// <summary>
		/// A flat (Archimedean) spiral about a picked centre, from the inner to the outer radius
		/// with the asked distance between turns.
		/// </summary>
		public static void DrawFlatSpiral()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			_PickPoint(view, TextTranslation.Translate("Flat spiral: pick the centre"), delegate (Point3F c)
			{
				double r0 = _Ask("Flat Spiral", "Inner radius");
				if (double.IsNaN(r0)) return;
				double r1 = _Ask("Flat Spiral Outer", "Outer radius");
				if (double.IsNaN(r1)) return;
				double pitch = _Ask("Flat Spiral Pitch", "Distance between turns");
				if (double.IsNaN(pitch)) return;
				Polyline p = FlatSpiral(c, r0, r1, pitch);
				if (p != null)
					AddDrawn(view, "Flat Spiral", p);
			});
		}

		/// <summary>
		/// Points every 10 degrees of an Archimedean spiral, counter-clockwise outwards; null for
		/// a pitch or radii that give no spiral.
		/// </summary>
		public static Polyline FlatSpiral(Point3F c, double r0, double r1, double pitch)
		{
			if (pitch <= 0.0 || r0 < 0.0 || r1 <= r0)
			{
				return null;
			}
			double sweep = (r1 - r0) / pitch * 2.0 * Math.PI;
			int n = Math.Max(2, (int)Math.Ceiling(sweep / (Math.PI / 18.0)));
			Polyline p = new Polyline();
			for (int i = 0; i <= n; i++)
			{
				double t = sweep * i / n;
				double r = r0 + (r1 - r0) * i / n;
				p.Add(c.X + r * Math.Cos(t), c.Y + r * Math.Sin(t), c.Z);
			}
			return p;
		}

		/// <summary>
		/// A helix about a picked centre going down from its Z by the asked pitch per turn to the
		/// asked depth, a ramp for a tool to enter the material.
		/// </summary>
		public static void DrawSpiralPath()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			_PickPoint(view, TextTranslation.Translate("Spiral path: pick the centre"), delegate (Point3F c)
			{
				double r = _Ask("Spiral Path", "Radius");
				if (double.IsNaN(r)) return;
				double pitch = _Ask("Spiral Path Pitch", "Depth per turn");
				if (double.IsNaN(pitch)) return;
				double depth = _Ask("Spiral Path Depth", "Total depth");
				if (double.IsNaN(depth)) return;
				Polyline p = SpiralPath(c, r, pitch, depth);
				if (p != null)
					AddDrawn(view, "Spiral Path", p);
			});
		}

		/// <summary>
		/// Points every 10 degrees of the helix, counter-clockwise, starting at angle 0 at the
		/// centre's Z and ending at Z - depth; null when radius, pitch or depth are not positive.
		/// </summary>
		public static Polyline SpiralPath(Point3F c, double radius, double pitch, double depth)
		{
			if (radius <= 0.0 || pitch <= 0.0 || depth <= 0.0)
			{
				return null;
			}
			double sweep = depth / pitch * 2.0 * Math.PI;
			int n = Math.Max(2, (int)Math.Ceiling(sweep / (Math.PI / 18.0)));
			Polyline p = new Polyline();
			for (int i = 0; i <= n; i++)
			{
				double t = sweep * i / n;
				p.Add(c.X + radius * Math.Cos(t), c.Y + radius * Math.Sin(t), c.Z - depth * i / n);
			}
			return p;
		}

		/// <summary>
		/// Along each selected polyline, a trochoidal path: loops of the asked radius whose centre
		/// advances by the asked step per loop.
		/// </summary>
		public static void DrawTrochoidalPath()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			List<Polyline> paths = new List<Polyline>();
			foreach (object o in view.SelectedEntities)
			{
				if (o is Polyline)
					paths.Add((Polyline)o);
			}
			if (paths.Count == 0)
			{
				ThisApplication.MsgBox(TextTranslation.Resource("SELECT_OBJECTS_FIRST"));
				return;
			}
			double r = _Ask("Trochoidal Path", "Loop radius");
			if (double.IsNaN(r)) return;
			double step = _Ask("Trochoidal Path Step", "Step per loop");
			if (double.IsNaN(step)) return;
			List<Entity> result = new List<Entity>();
			foreach (Polyline p in paths)
			{
				Polyline t = TrochoidalPath(p, r, step);
				if (t != null)
					result.Add(t);
			}
			AddDrawn(view, "Trochoidal Path", result.ToArray());
		}

		/// <summary>
		/// The trochoid along the path: 24 points per loop, counter-clockwise, each loop starting
		/// to the left of the path; null for a radius or step that is not positive.
		/// </summary>
		public static Polyline TrochoidalPath(Polyline path, double radius, double step)
		{
			double length = path.GetPerimeter();
			if (radius <= 0.0 || step <= 0.0 || length <= 0.0)
			{
				return null;
			}
			const int perLoop = 24;
			int n = Math.Max(1, (int)Math.Ceiling(length / step)) * perLoop;
			Polyline result = new Polyline();
			for (int i = 0; i <= n; i++)
			{
				double s = length * i / n;
				Point3F c = path.PointAtLength(s);
				Point3F ahead = path.PointAtLength(Math.Min(length, s + length / n));
				Point3F behind = path.PointAtLength(Math.Max(0.0, s - length / n));
				double dir = Math.Atan2(ahead.Y - behind.Y, ahead.X - behind.X);
				double t = dir + Math.PI / 2.0 + 2.0 * Math.PI * i / perLoop;
				result.Add(c.X + radius * Math.Cos(t), c.Y + radius * Math.Sin(t), c.Z);
			}
			if (!path.Transform.IsIdentity())
			{
				result.Transform = new Matrix4x4F(path.Transform);
			}
			return result;
		}

		/// <summary>
		/// The ellipse in the box of two picked corners.
		/// </summary>
		public static void DrawEllipse()
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			StartTwoPoints(view, TextTranslation.Translate("Ellipse: pick two opposite corners of its box"), delegate (Point3F a, Point3F b)
			{
				Polyline p = EllipseArc(a, b, 72, true, 0.0, 0.0);
				if (p != null)
					AddDrawn(view, "Ellipse", p);
			});
		}
		#endregion

		/// <summary>
		/// Starts the entity's own edit mode on the active view with the entity alone selected:
		/// a point list drags and adds its points, a rectangle its corners, a polyline its
		/// points. Returns the mode, or null for an entity without one.
		/// </summary>
		public static EditMode EditEntity(Entity e)
		{
			ICADView view = ElroBexUI.MainUI.ActiveView;
			if (!(e is PointList) && !(e is Polyline))
			{
				ThisApplication.AddLogMessage(TextTranslation.Translate("{0} has no edit mode."), e.GetType().Name);
				return null;
			}
			view.ClearSelections();
			view.Select(e);
			// The modes read the selection when they are made.
			EditMode em;
			if (e is PointList)
				em = new PointDragEditMode(view);
			else if (e is PolyRectangle)
				em = new RectangleCornerEditMode(view);
			else
				em = new PolylinePointMergeMode(view);
			em.OnReturnOK += delegate
			{
				ElroBexUI.MainUI.ObjectProperties.Refresh();
				view.RefreshView();
			};
			view.SetEditMode(em);
			return em;
		}

		/// <summary>
		/// Flattens an arc of the ellipse that fits the box corner1..corner2 into a polyline; the
		/// angles are parameter angles in radians. Returns null when the arc is invalid.
		/// The arc runs counter-clockwise from start_angle to end_angle in segments pieces; equal
		/// angles give the whole ellipse. With closed the polyline is closed. An empty box or no
		/// segments is invalid.
		/// </summary>
		public static Polyline EllipseArc(Point3F corner1, Point3F corner2, int segments, bool closed, double start_angle, double end_angle)
		{
			double rx = Math.Abs(corner2.X - corner1.X) / 2.0;
			double ry = Math.Abs(corner2.Y - corner1.Y) / 2.0;
			if (rx == 0.0 || ry == 0.0 || segments < 1)
			{
				return null;
			}
			Point3F centre = new Point3F((corner1.X + corner2.X) / 2.0, (corner1.Y + corner2.Y) / 2.0, corner1.Z);
			while (end_angle <= start_angle)
			{
				end_angle += 2.0 * Math.PI;
			}
			Polyline p = new Polyline();
			for (int i = 0; i <= segments; i++)
			{
				double t = start_angle + (end_angle - start_angle) * i / segments;
				p.Add(new Point3F(centre.X + rx * Math.Cos(t), centre.Y + ry * Math.Sin(t), centre.Z));
			}
			if (closed)
			{
				p.Points.RemoveAt(p.Points.Count - 1);
				p.Closed = true;
			}
			return p;
		}
	}
}
