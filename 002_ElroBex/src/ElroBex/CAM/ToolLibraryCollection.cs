using System;
using ElroBex.Library;

namespace ElroBex.CAM
{
	/// <summary>
	/// The tool library files of the tools folder.
	/// </summary>
	[Serializable]
	public class ToolLibraryCollection : CBLibraryFolder<ToolLibrary>
	{
		public ToolLibraryCollection()
		{
		}

		public ToolLibraryCollection(string folder)
			: base(folder)
		{
		}
	}
}
