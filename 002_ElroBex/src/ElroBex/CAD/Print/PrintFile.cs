using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using ElroBex.Geom;
using ElroBex.UI;

namespace ElroBex.CAD.Print
{
	/// <summary>
	/// The drawing on paper: a PrintDocument that draws the visible layers of a CADFile at a
	/// scale (millimetres of paper per drawing unit) about a centre point (the drawing point at
	/// the middle of the printable area). File > Print Preview shows it in a preview whose
	/// right-click menu is PrintViewContextMenu (its Tag is this object).
	/// </summary>
	public class PrintFile
	{
		private CADFile _Doc;
		private PrintDocument _Document = new PrintDocument();
		private PageOrientationOptions _Orientation = PageOrientationOptions.Portrait;
		private PrintColorOptions _Color = PrintColorOptions.Color;
		private double _Scale = 1.0;
		private Point2F _Center;
		private float _PaperWidth = 210f;
		private float _PaperHeight = 297f;
		private float _Margin = 10f;

		/// <summary>
		/// Raised when a setting changed, so a preview can redraw.
		/// </summary>
		public event EventHandler Changed;

		public PrintFile(CADFile doc)
		{
			_Doc = doc;
			_Document.DocumentName = doc.ShortFilename ?? "ElroBex";
			_Document.PrintPage += new PrintPageEventHandler(PrintPage);
			ScaleToFit();
		}

		#region Settings
		[Browsable(false)]
		public PrintDocument Document
		{
			get { return _Document; }
		}

		[Category("Page"), DisplayName("Orientation")]
		public PageOrientationOptions Orientation
		{
			get { return _Orientation; }
			set
			{
				_Orientation = value;
				_Document.DefaultPageSettings.Landscape = value == PageOrientationOptions.Landscape;
				OnChanged();
			}
		}

		[Category("Page"), DisplayName("Color")]
		public PrintColorOptions Color
		{
			get { return _Color; }
			set
			{
				_Color = value;
				_Document.DefaultPageSettings.Color = value == PrintColorOptions.Color;
				OnChanged();
			}
		}

		/// <summary>
		/// Millimetres of paper per drawing unit.
		/// </summary>
		[Category("Scale")]
		public double Scale
		{
			get { return _Scale; }
			set
			{
				_Scale = value;
				OnChanged();
			}
		}

		[Browsable(false)]
		public Point2F Center
		{
			get { return _Center; }
			set
			{
				_Center = value;
				OnChanged();
			}
		}

		/// <summary>
		/// The printable area in millimetres: the paper (A4 until the printer's is read) less the
		/// margins, turned with the orientation.
		/// </summary>
		[Browsable(false)]
		public SizeF PrintableSize
		{
			get
			{
				float w = _PaperWidth - 2f * _Margin;
				float h = _PaperHeight - 2f * _Margin;
				return _Orientation == PageOrientationOptions.Landscape ? new SizeF(h, w) : new SizeF(w, h);
			}
		}

		private void OnChanged()
		{
			if (Changed != null)
			{
				Changed(this, EventArgs.Empty);
			}
		}
		#endregion

		#region Scale
		/// <summary>
		/// The extents of the visible layers; false when there is nothing to print.
		/// </summary>
		private bool GetExtents(out Point3F min, out Point3F max)
		{
			min = Point3F.Undefined;
			max = Point3F.Undefined;
			foreach (Layer l in _Doc.Layers)
			{
				if (!l.Visible)
				{
					continue;
				}
				foreach (Entity e in l.Entities)
				{
					e.GetExtrema(ref min, ref max);
				}
			}
			return !min.IsUndefined && !max.IsUndefined;
		}

		private void CenterOnExtents()
		{
			Point3F min, max;
			if (GetExtents(out min, out max))
			{
				_Center = new Point2F((min.X + max.X) / 2.0, (min.Y + max.Y) / 2.0);
			}
		}

		/// <summary>
		/// Actual Size: one drawing unit (mm) to one millimetre, centred on the drawing.
		/// </summary>
		public void ScaleActualSize()
		{
			CenterOnExtents();
			Scale = 1.0;
		}

		/// <summary>
		/// To Fit: the drawing's extents as large as the printable area takes.
		/// </summary>
		public void ScaleToFit()
		{
			Point3F min, max;
			if (!GetExtents(out min, out max))
			{
				return;
			}
			FitRectangle(min.X, min.Y, max.X, max.Y);
		}

		/// <summary>
		/// From View: the drawing area between two opposite corners seen in the view, fitted to
		/// the printable area.
		/// </summary>
		public void ScaleFromView(Point3F corner1, Point3F corner2)
		{
			FitRectangle(Math.Min(corner1.X, corner2.X), Math.Min(corner1.Y, corner2.Y), Math.Max(corner1.X, corner2.X), Math.Max(corner1.Y, corner2.Y));
		}

		/// <summary>
		/// Custom: the given scale, centred on the drawing.
		/// </summary>
		public void ScaleCustom(double scale)
		{
			CenterOnExtents();
			Scale = scale;
		}

		private void FitRectangle(double x1, double y1, double x2, double y2)
		{
			SizeF page = PrintableSize;
			double w = x2 - x1;
			double h = y2 - y1;
			double s = double.MaxValue;
			if (w > 0.0)
			{
				s = page.Width / w;
			}
			if (h > 0.0)
			{
				s = Math.Min(s, page.Height / h);
			}
			_Center = new Point2F((x1 + x2) / 2.0, (y1 + y2) / 2.0);
			Scale = s == double.MaxValue ? 1.0 : s;
		}
		#endregion

		#region Drawing
		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			SetPaper(e.PageSettings);
			// Printer graphics count in hundredths of an inch; one step more makes them millimetres.
			g.PageUnit = GraphicsUnit.Display;
			RectangleF sheet = g.VisibleClipBounds;
			if (_Orientation == PageOrientationOptions.Landscape && sheet.Height > sheet.Width)
			{
				// An upright sheet for a landscape page (Mono's preview): the page is turned onto it.
				g.TranslateTransform(0f, sheet.Height);
				g.RotateTransform(-90f);
			}
			g.ScaleTransform(100f / 25.4f, 100f / 25.4f);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			SizeF page = PrintableSize;
			g.TranslateTransform(_Margin + page.Width / 2f, _Margin + page.Height / 2f);
			g.ScaleTransform((float)_Scale, -(float)_Scale);
			g.TranslateTransform(-(float)_Center.X, -(float)_Center.Y);
			foreach (Layer l in _Doc.Layers)
			{
				if (!l.Visible)
				{
					continue;
				}
				using (Pen pen = new Pen(PenColor(l.Color), 0.25f / (float)_Scale))
				{
					foreach (Entity ent in l.Entities)
					{
						DrawEntity(g, pen, ent);
					}
				}
			}
			e.HasMorePages = false;
		}

		/// <summary>
		/// Paper size and margin from the printer's page settings: sizes are in hundredths of an
		/// inch, the paper size given upright.
		/// </summary>
		private void SetPaper(PageSettings ps)
		{
			_PaperWidth = ps.PaperSize.Width * 0.254f;
			_PaperHeight = ps.PaperSize.Height * 0.254f;
			_Margin = ps.Margins.Left * 0.254f;
		}

		/// <summary>
		/// Black and white prints every layer black, monochrome in the grey of its colour,
		/// colour in its colour.
		/// </summary>
		public Color PenColor(Color c)
		{
			switch (_Color)
			{
				case PrintColorOptions.BlackAndWhite:
					return System.Drawing.Color.Black;
				case PrintColorOptions.Monochrome:
					int grey = (int)(0.299 * c.R + 0.587 * c.G + 0.114 * c.B);
					return System.Drawing.Color.FromArgb(grey, grey, grey);
				default:
					return c;
			}
		}

		private void DrawEntity(Graphics g, Pen pen, Entity ent)
		{
			GraphicsState state = g.Save();
			if (!ent.Transform.IsIdentity())
			{
				Matrix4x4F m = ent.Transform;
				Point3F o = new Point3F(0, 0, 0) * m;
				Point3F x = new Point3F(1, 0, 0) * m;
				Point3F y = new Point3F(0, 1, 0) * m;
				g.MultiplyTransform(new Matrix((float)(x.X - o.X), (float)(x.Y - o.Y), (float)(y.X - o.X), (float)(y.Y - o.Y), (float)o.X, (float)o.Y));
			}
			if (ent is Line)
			{
				Point3FArray pts = ((Line)ent).Points;
				for (int i = 0; i + 1 < pts.Count; i++)
				{
					g.DrawLine(pen, (float)pts[i].X, (float)pts[i].Y, (float)pts[i + 1].X, (float)pts[i + 1].Y);
				}
			}
			else if (ent is Arc)
			{
				Arc a = (Arc)ent;
				DrawArc(g, pen, new Point2F(a.Point.X, a.Point.Y), a.Radius, a.Start, a.Sweep);
			}
			else if (ent is Circle)
			{
				Circle c = (Circle)ent;
				DrawArc(g, pen, new Point2F(c.Point.X, c.Point.Y), c.Radius, 0.0, 360.0);
			}
			else if (ent is Polyline)
			{
				DrawPolyline(g, pen, (Polyline)ent);
			}
			else if (ent is Spline)
			{
				DrawPolyline(g, pen, ((Spline)ent).ToPolyline(0.01 / _Scale));
			}
			else if (ent is PointList)
			{
				float d = 1f / (float)_Scale;
				foreach (Point3F p in ((PointList)ent).Points)
				{
					g.DrawLine(pen, (float)p.X - d, (float)p.Y, (float)p.X + d, (float)p.Y);
					g.DrawLine(pen, (float)p.X, (float)p.Y - d, (float)p.X, (float)p.Y + d);
				}
			}
			else if (ent is MText)
			{
				MText t = (MText)ent;
				using (Font font = new Font(t.FontFamily ?? "Arial", (float)Math.Max(t.Height, 0.01), t.FontStyle, GraphicsUnit.World))
				using (Brush brush = new SolidBrush(pen.Color))
				{
					// Text is drawn upright: undo the y flip about the text's base point.
					g.TranslateTransform((float)t.Position.X, (float)t.Position.Y);
					g.ScaleTransform(1f, -1f);
					g.DrawString(t.Text, font, brush, 0f, -(float)t.Height);
				}
			}
			g.Restore(state);
		}

		private static void DrawArc(Graphics g, Pen pen, Point2F c, double r, double start, double sweep)
		{
			if (r <= 0.0)
			{
				return;
			}
			g.DrawArc(pen, (float)(c.X - r), (float)(c.Y - r), (float)(2 * r), (float)(2 * r), (float)start, (float)sweep);
		}

		private static void DrawPolyline(Graphics g, Pen pen, Polyline p)
		{
			for (int i = 0; i < p.NumSegments; i++)
			{
				object seg = p.GetSegment(i);
				if (seg is Line2F)
				{
					Line2F l = (Line2F)seg;
					g.DrawLine(pen, (float)l.p1.X, (float)l.p1.Y, (float)l.p2.X, (float)l.p2.Y);
				}
				else if (seg is Arc2F)
				{
					Arc2F a = (Arc2F)seg;
					DrawArc(g, pen, a.Center, a.Radius, a.Start, a.Sweep);
				}
			}
		}
		#endregion

		/// <summary>
		/// File > Print Preview: the drawing of the active view, scaled to fit, in a print
		/// preview with PrintViewContextMenu on its page.
		/// </summary>
		public static void ShowPrintPreview(ICADView view)
		{
			PrintFile pf = new PrintFile(view.CADFile);
			pf.SetPaper(pf.Document.DefaultPageSettings);
			pf.ScaleToFit();
			PrintPreviewDialog dlg = new PrintPreviewDialog();
			dlg.Document = pf.Document;
			ContextMenuStrip menu = ElroBexUI.MainUI.ViewContextMenus.PrintViewContextMenu;
			menu.Tag = pf;
			dlg.PrintPreviewControl.ContextMenuStrip = menu;
			pf.Changed += delegate { dlg.PrintPreviewControl.InvalidatePreview(); };
			dlg.ShowDialog();
			menu.Tag = null;
		}
	}
}
