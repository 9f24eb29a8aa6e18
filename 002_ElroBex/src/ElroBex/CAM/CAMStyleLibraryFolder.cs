using System;
using ElroBex.Library;

namespace ElroBex.CAM
{
	/// <summary>
	/// The CAM style library files of the styles folder.
	/// </summary>
	[Serializable]
	public class CAMStyleLibraryFolder : CBLibraryFolder<CAMStyleLibrary>
	{
		public CAMStyleLibraryFolder()
		{
		}

		public CAMStyleLibraryFolder(string folder)
			: base(folder)
		{
		}
	}
}
