namespace ElroBex.CAD.Properties
{
	using System.Drawing;

	/// <summary>
	/// The library's images. The tree holds no picture files, so every image is a framed
	/// 16 x 16 placeholder with the first letters of its name; each read returns a new bitmap.
	/// </summary>
	internal static class Resources
	{
		internal static Bitmap axis
		{
			get { return _Placeholder("axis"); }
		}

		internal static Bitmap grid
		{
			get { return _Placeholder("grid"); }
		}

		internal static Bitmap cam_profile
		{
			get { return _Placeholder("cam_profile"); }
		}

		internal static Bitmap cam_pocket
		{
			get { return _Placeholder("cam_pocket"); }
		}

		internal static Bitmap cam_engrave
		{
			get { return _Placeholder("cam_engrave"); }
		}

		internal static Bitmap cam_3dsurface
		{
			get { return _Placeholder("cam_3dsurface"); }
		}

		internal static Bitmap cam_drill
		{
			get { return _Placeholder("cam_drill"); }
		}

		internal static Bitmap cam_ncfile
		{
			get { return _Placeholder("cam_ncfile"); }
		}

		internal static Bitmap poly
		{
			get { return _Placeholder("poly"); }
		}

		internal static Bitmap region
		{
			get { return _Placeholder("region"); }
		}

		internal static Bitmap circle
		{
			get { return _Placeholder("circle"); }
		}

		internal static Bitmap points
		{
			get { return _Placeholder("points"); }
		}

		internal static Bitmap square
		{
			get { return _Placeholder("square"); }
		}

		internal static Bitmap text
		{
			get { return _Placeholder("text"); }
		}

		internal static Bitmap arc
		{
			get { return _Placeholder("arc"); }
		}

		internal static Bitmap all_tab
		{
			get { return _Placeholder("all_tab"); }
		}

		internal static Bitmap bmp_3dsurface_add
		{
			get { return _Placeholder("bmp_3dsurface_add"); }
		}

		internal static Bitmap bmp_3dsurface_add0
		{
			get { return _Placeholder("bmp_3dsurface_add0"); }
		}

		internal static Bitmap bmp_engrave_add
		{
			get { return _Placeholder("bmp_engrave_add"); }
		}

		internal static Bitmap bmp_drill_add
		{
			get { return _Placeholder("bmp_drill_add"); }
		}

		internal static Bitmap bmp_NC_add
		{
			get { return _Placeholder("bmp_NC_add"); }
		}

		internal static Bitmap bmp_pocket_add
		{
			get { return _Placeholder("bmp_pocket_add"); }
		}

		internal static Bitmap bmp_profile_add
		{
			get { return _Placeholder("bmp_profile_add"); }
		}

		internal static Bitmap bmp_profile_add0
		{
			get { return _Placeholder("bmp_profile_add0"); }
		}

		/// <summary>
		/// A framed 16 x 16 placeholder holding the first letters of the image's name (after any
		/// prefix), so that image-only buttons can be seen and told apart.
		/// </summary>
		private static Bitmap _Placeholder(string name)
		{
			Bitmap b = new Bitmap(16, 16);
			string[] parts = name.Split('_');
			string label = parts.Length > 1 && (parts[0] == "cam" || parts[0] == "bmp") ? parts[1] : parts[0];
			using (Graphics g = Graphics.FromImage(b))
			using (Font f = new Font(FontFamily.GenericSansSerif, 6f))
			{
				g.DrawRectangle(Pens.DimGray, 0, 0, 15, 15);
				g.DrawString(label.Substring(0, System.Math.Min(2, label.Length)), f, Brushes.Black, 1f, 2f);
			}
			return b;
		}
	}
}
