using System;
using ElroBex.Library;

namespace ElroBex.CAM
{
	/// <summary>
	/// The material library files of the materials folder.
	/// </summary>
	[Serializable]
	public class MaterialLibraryCollection : CBLibraryFolder<MaterialLibrary>
	{
		public MaterialLibraryCollection()
		{
		}

		public MaterialLibraryCollection(string folder)
			: base(folder)
		{
		}
	}
}
