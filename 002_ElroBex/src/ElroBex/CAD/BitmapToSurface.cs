using System.Drawing;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// A height map from a bitmap: one surface point per pixel, its height the pixel's
	/// brightness (0 black to 1 white) times the given height, two triangles per square of four
	/// neighbouring pixels. The top row of the image is the far side (largest y).
	/// </summary>
	public class BitmapToSurface
	{
		protected string _filename;

		public BitmapToSurface(string filename)
		{
			_filename = filename;
		}

		public Surface ParseSurface(double pixelSize, double height)
		{
			using (Bitmap bmp = new Bitmap(_filename))
			{
				int w = bmp.Width;
				int h = bmp.Height;
				Surface surface = new Surface();
				for (int row = 0; row < h; row++)
				{
					for (int col = 0; col < w; col++)
					{
						double z = bmp.GetPixel(col, row).GetBrightness() * height;
						surface.Points.Add(new Point3F(col * pixelSize, (h - 1 - row) * pixelSize, z));
					}
				}
				TriangleFace[] faces = new TriangleFace[2 * (w - 1) * (h - 1)];
				int n = 0;
				for (int row = 0; row + 1 < h; row++)
				{
					for (int col = 0; col + 1 < w; col++)
					{
						int a = row * w + col;
						int below = a + w;
						// Counter-clockwise seen from above: rows grow downwards in y.
						faces[n++] = new TriangleFace(a, below, below + 1);
						faces[n++] = new TriangleFace(a, below + 1, a + 1);
					}
				}
				surface.Faces = faces;
				return surface;
			}
		}
	}
}
