using System;
using ElroBex.Library;

namespace ElroBex.CAM
{
	/// <summary>
	/// A machine of a machine library.
	/// </summary>
	[Serializable]
	public class MachineDefinition : CBLibraryItem
	{
		public MachineDefinition()
		{
		}

		public MachineDefinition(string name)
			: base(name)
		{
		}
	}
}
