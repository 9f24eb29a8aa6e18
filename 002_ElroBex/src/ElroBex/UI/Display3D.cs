namespace ElroBex.UI
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using ElroBex.CAD;
	using ElroBex.Geom;
	using ElroBex.Util;

	/// <summary>
	/// Draws lines, points and marker icons in drawing coordinates for a view; the edit modes and
	/// the entities paint through it. Transform maps drawing to screen, ModelTransform places
	/// the object being drawn. This is the GDI+ display (DisplayModes.GDI): it draws on the
	/// Graphics it was made with; made without one, it records the screen points it would draw
	/// in Recorded instead (the view's hit tests).
	/// </summary>
	public class Display3D
	{
		private readonly Graphics _Graphics;
		private Matrix4x4F _Transform = Matrix4x4F.Identity;
		private Matrix4x4F _ModelTransform = Matrix4x4F.Identity;

		public Display3D(Graphics g)
		{
			_Graphics = g;
			LineColor = Color.Black;
			LineWidth = 1f;
		}

		public Graphics Graphics
		{
			get { return _Graphics; }
		}

		/// <summary>
		/// The screen point runs drawn so far, when there is no Graphics.
		/// </summary>
		internal List<PointF[]> Recorded { get; set; }

		private bool _Record(params PointF[] run)
		{
			if (_Graphics != null)
				return false;
			if (Recorded != null)
				Recorded.Add(run);
			return true;
		}

		public Color LineColor { get; set; }
		public float LineWidth { get; set; }

		/// <summary>
		/// Surfaces are drawn as their triangle edges when set, else filled and shaded.
		/// </summary>
		public bool Wireframe { get; set; }

		public Matrix4x4F Transform
		{
			get { return _Transform; }
			set { _Transform = value ?? Matrix4x4F.Identity; }
		}

		public Matrix4x4F ModelTransform
		{
			get { return _ModelTransform; }
			set { _ModelTransform = value ?? Matrix4x4F.Identity; }
		}

		/// <summary>
		/// The point on screen: ModelTransform first, then Transform.
		/// </summary>
		public PointF ToScreen(Point3F p)
		{
			Point3F s = p * _ModelTransform * _Transform;
			return new PointF((float)s.X, (float)s.Y);
		}

		/// <summary>
		/// The point on screen with its depth (Z grows toward the viewer).
		/// </summary>
		public Point3F Project(Point3F p)
		{
			return p * _ModelTransform * _Transform;
		}

		/// <summary>
		/// The size in drawing units of one screen pixel at the current transforms; curves are
		/// split into chords no further than a fraction of it from the true curve.
		/// </summary>
		public double PixelSize
		{
			get
			{
				Matrix4x4F m = _ModelTransform * _Transform;
				Point3F o = new Point3F(0, 0, 0) * m;
				Point3F x = new Point3F(1, 0, 0) * m;
				Point3F y = new Point3F(0, 1, 0) * m;
				double scale = Math.Max(Math.Sqrt((x.X - o.X) * (x.X - o.X) + (x.Y - o.Y) * (x.Y - o.Y)), Math.Sqrt((y.X - o.X) * (y.X - o.X) + (y.Y - o.Y) * (y.Y - o.Y)));
				return scale > 0.0 && !double.IsInfinity(scale) ? 1.0 / scale : 1.0;
			}
		}

		private Pen _Pen()
		{
			return new Pen(LineColor, LineWidth);
		}

		private static bool _Drawable(PointF p)
		{
			return !float.IsNaN(p.X) && !float.IsNaN(p.Y) && Math.Abs(p.X) < 1E7f && Math.Abs(p.Y) < 1E7f;
		}

		public void DrawLine(Point3F p1, Point3F p2)
		{
			PointF a = ToScreen(p1);
			PointF b = ToScreen(p2);
			if (!_Drawable(a) || !_Drawable(b) || _Record(a, b))
				return;
			using (Pen pen = _Pen())
			{
				_Graphics.DrawLine(pen, a, b);
			}
		}

		/// <summary>
		/// Joins the points in order.
		/// </summary>
		public void DrawLines(Point3FArray points)
		{
			if (points == null || points.Count < 2)
				return;
			List<PointF> run = new List<PointF>(points.Count);
			using (Pen pen = _Pen())
			{
				pen.LineJoin = LineJoin.Round;
				foreach (Point3F p in points)
				{
					PointF s = ToScreen(p);
					if (_Drawable(s))
					{
						run.Add(s);
						continue;
					}
					_DrawRun(pen, run);
				}
				_DrawRun(pen, run);
			}
		}

		private void _DrawRun(Pen pen, List<PointF> run)
		{
			if (run.Count > 1 && !_Record(run.ToArray()))
				_Graphics.DrawLines(pen, run.ToArray());
			run.Clear();
		}

		/// <summary>
		/// A round dot of the given diameter in pixels.
		/// </summary>
		public void DrawPoint(Point3F p, float size)
		{
			PointF s = ToScreen(p);
			if (!_Drawable(s) || _Record(s))
				return;
			using (Brush b = new SolidBrush(LineColor))
			{
				_Graphics.FillEllipse(b, s.X - size / 2f, s.Y - size / 2f, size, size);
			}
		}

		/// <summary>
		/// A marker of the given size in pixels, centred on the point.
		/// </summary>
		public void DrawIcon(Point3F p, Display3DIcons icon, float size)
		{
			PointF s = ToScreen(p);
			if (!_Drawable(s) || _Record(s))
				return;
			float h = size / 2f;
			using (Pen pen = new Pen(LineColor, 1f))
			{
				switch (icon)
				{
					case Display3DIcons.Triangle:
						_Graphics.DrawPolygon(pen, new PointF[] { new PointF(s.X, s.Y - h), new PointF(s.X + h, s.Y + h), new PointF(s.X - h, s.Y + h) });
						break;
					case Display3DIcons.Square:
						_Graphics.DrawRectangle(pen, s.X - h, s.Y - h, size, size);
						break;
					case Display3DIcons.Circle:
						_Graphics.DrawEllipse(pen, s.X - h, s.Y - h, size, size);
						break;
					case Display3DIcons.Cross:
						_Graphics.DrawLine(pen, s.X - h, s.Y - h, s.X + h, s.Y + h);
						_Graphics.DrawLine(pen, s.X - h, s.Y + h, s.X + h, s.Y - h);
						break;
					default:
						using (Brush b = new SolidBrush(LineColor))
						{
							_Graphics.FillEllipse(b, s.X - h, s.Y - h, size, size);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Fills the polygon in the given colour, without outline.
		/// </summary>
		public void FillPolygon(Point3F[] points, Color color)
		{
			PointF[] s = new PointF[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				s[i] = ToScreen(points[i]);
				if (!_Drawable(s[i]))
					return;
			}
			if (_Record(s))
				return;
			using (Brush b = new SolidBrush(color))
			{
				_Graphics.FillPolygon(b, s);
			}
		}

		/// <summary>
		/// The depth of the point on screen (larger is nearer the viewer), for drawing back to front.
		/// </summary>
		public double Depth(Point3F p)
		{
			return Project(p).Z;
		}
	}

	/// <summary>
	/// Dot is zero and is the default marker.
	/// </summary>
	public enum Display3DIcons
	{
		Dot = 0,
		Triangle,
		Square,
		Circle,
		Cross,
	}

	/// <summary>
	/// Zero selects the orthographic view by default.
	/// </summary>
	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum ProjectionModes
	{
		Orthographic = 0,
		Perspective = 1,
	}
}
