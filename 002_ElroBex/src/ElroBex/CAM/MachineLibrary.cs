using System;
using ElroBex.Library;

namespace ElroBex.CAM
{
	/// <summary>
	/// A machine library file.
	/// </summary>
	[Serializable]
	public class MachineLibrary : CBLibrary<MachineDefinition>
	{
		public MachineLibrary()
		{
		}

		public MachineLibrary(string file)
			: base(file)
		{
		}
	}
}
