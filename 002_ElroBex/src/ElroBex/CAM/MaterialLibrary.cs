using System;
using ElroBex.Library;

namespace ElroBex.CAM
{
	/// <summary>
	/// A material library file.
	/// </summary>
	[Serializable]
	public class MaterialLibrary : CBLibrary<Material>
	{
		public MaterialLibrary()
		{
		}

		public MaterialLibrary(string file)
			: base(file)
		{
		}
	}
}
