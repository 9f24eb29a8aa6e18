namespace ElroBex.CAD.Properties
{
	using System.Drawing;

	/// <summary>
	/// The library's images. The tree holds no picture files, so every image is a blank,
	/// transparent 16 x 16 placeholder; each read returns a new bitmap.
	/// </summary>
	internal static class Resources
	{
		internal static Bitmap axis
		{
			get { return _Blank(); }
		}

		internal static Bitmap grid
		{
			get { return _Blank(); }
		}

		internal static Bitmap cam_profile
		{
			get { return _Blank(); }
		}

		internal static Bitmap cam_pocket
		{
			get { return _Blank(); }
		}

		internal static Bitmap cam_engrave
		{
			get { return _Blank(); }
		}

		internal static Bitmap cam_3dsurface
		{
			get { return _Blank(); }
		}

		internal static Bitmap cam_drill
		{
			get { return _Blank(); }
		}

		internal static Bitmap cam_ncfile
		{
			get { return _Blank(); }
		}

		internal static Bitmap poly
		{
			get { return _Blank(); }
		}

		internal static Bitmap region
		{
			get { return _Blank(); }
		}

		internal static Bitmap circle
		{
			get { return _Blank(); }
		}

		internal static Bitmap points
		{
			get { return _Blank(); }
		}

		internal static Bitmap square
		{
			get { return _Blank(); }
		}

		internal static Bitmap text
		{
			get { return _Blank(); }
		}

		internal static Bitmap arc
		{
			get { return _Blank(); }
		}

		internal static Bitmap all_tab
		{
			get { return _Blank(); }
		}

		internal static Bitmap bmp_3dsurface_add
		{
			get { return _Blank(); }
		}

		internal static Bitmap bmp_3dsurface_add0
		{
			get { return _Blank(); }
		}

		internal static Bitmap bmp_engrave_add
		{
			get { return _Blank(); }
		}

		internal static Bitmap bmp_drill_add
		{
			get { return _Blank(); }
		}

		internal static Bitmap bmp_NC_add
		{
			get { return _Blank(); }
		}

		internal static Bitmap bmp_pocket_add
		{
			get { return _Blank(); }
		}

		internal static Bitmap bmp_profile_add
		{
			get { return _Blank(); }
		}

		internal static Bitmap bmp_profile_add0
		{
			get { return _Blank(); }
		}

		private static Bitmap _Blank()
		{
			return new Bitmap(16, 16);
		}
	}
}
