using System;

namespace ElroBex.CAD
{
	/// <summary>
	/// Transform menu operations on the active view's selection.
	/// </summary>
	public static class MiscUtils
	{
		public static void TranslateObjects()
		{
			throw new NotImplementedException();
		}

		public static void RotateObjects()
		{
			throw new NotImplementedException();
		}

		public static void ScaleObjects()
		{
			throw new NotImplementedException();
		}

		public static void ShowAlignUI()
		{
			throw new NotImplementedException();
		}

		public static void MirrorObjects()
		{
			throw new NotImplementedException();
		}

		public static void ArrayCopy()
		{
			throw new NotImplementedException();
		}

		public static void PolarArrayCopy()
		{
			throw new NotImplementedException();
		}

		public static void OldCenterObjects()
		{
			throw new NotImplementedException();
		}

		public static void CenterObjects()
		{
			throw new NotImplementedException();
		}

		public static void ApplyTransformations()
		{
			throw new NotImplementedException();
		}
	}
}
