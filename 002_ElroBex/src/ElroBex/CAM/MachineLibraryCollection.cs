using System;
using ElroBex.Library;

namespace ElroBex.CAM
{
	/// <summary>
	/// The machine library files of the machines folder.
	/// </summary>
	[Serializable]
	public class MachineLibraryCollection : CBLibraryFolder<MachineLibrary>
	{
		public MachineLibraryCollection()
		{
		}

		public MachineLibraryCollection(string folder)
			: base(folder)
		{
		}
	}
}
