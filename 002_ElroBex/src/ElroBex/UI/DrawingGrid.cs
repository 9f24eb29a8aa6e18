namespace ElroBex.UI
{
	using System;
	using System.Drawing;

	using ElroBex.Geom;

	/// <summary>
	/// The grid a CADView draws and snaps to (ICADView.Grid): lines in the XY plane every Spacing
	/// drawing units, every MajorEvery-th line stronger. Where the lines would lie closer than
	/// MinPixels on screen, only every tenth is drawn.
	/// </summary>
	public class DrawingGrid
	{
		public DrawingGrid()
		{
			Spacing = 10.0;
			MajorEvery = 10;
			MinPixels = 6.0;
			MinorColor = Color.FromArgb(230, 230, 230);
			MajorColor = Color.FromArgb(200, 200, 200);
		}

		public double Spacing { get; set; }
		public int MajorEvery { get; set; }
		public double MinPixels { get; set; }
		public Color MinorColor { get; set; }
		public Color MajorColor { get; set; }

		/// <summary>
		/// The grid point nearest to p in X and Y; Z is kept.
		/// </summary>
		public Point3F Snap(Point3F p)
		{
			return new Point3F(Math.Round(p.X / Spacing) * Spacing, Math.Round(p.Y / Spacing) * Spacing, p.Z);
		}

		/// <summary>
		/// Draws the lines that cross the area min..max (drawing units, XY) at scale pixels per unit.
		/// </summary>
		public void Paint(Display3D d, Point3F min, Point3F max, double scale)
		{
			double step = Spacing;
			int major = Math.Max(MajorEvery, 1);
			while (step * scale < MinPixels || (max.X - min.X) / step > 500 || (max.Y - min.Y) / step > 500)
				step *= major;
			float width = d.LineWidth;
			d.LineWidth = 1f;
			long i0 = (long)Math.Floor(min.X / step), i1 = (long)Math.Ceiling(max.X / step);
			long j0 = (long)Math.Floor(min.Y / step), j1 = (long)Math.Ceiling(max.Y / step);
			for (long i = i0; i <= i1; i++)
			{
				d.LineColor = i % major == 0 ? MajorColor : MinorColor;
				d.DrawLine(new Point3F(i * step, j0 * step, 0), new Point3F(i * step, j1 * step, 0));
			}
			for (long j = j0; j <= j1; j++)
			{
				d.LineColor = j % major == 0 ? MajorColor : MinorColor;
				d.DrawLine(new Point3F(i0 * step, j * step, 0), new Point3F(i1 * step, j * step, 0));
			}
			d.LineWidth = width;
		}
	}
}
