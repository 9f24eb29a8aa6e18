using System;
using ElroBex.Library;

namespace ElroBex.CAM
{
	/// <summary>
	/// A tool library file.
	/// </summary>
	[Serializable]
	public class ToolLibrary : CBLibrary<ToolDefinition>
	{
		public ToolLibrary()
		{
		}

		public ToolLibrary(string file)
			: base(file)
		{
		}

		/// <summary>
		/// One more than the highest tool number of the library, 1 for an empty library.
		/// </summary>
		public int GetUniqueIndex()
		{
			int index = 0;
			for (int i = 0; i < this.Count; i++)
				index = Math.Max(index, this[i].Index);
			return index + 1;
		}

		/// <summary>
		/// Names every tool of the library from its settings.
		/// </summary>
		public void RenameAllTools()
		{
			for (int i = 0; i < this.Count; i++)
				this.RenameItem(this[i].Name, this[i].GetDescriptiveName());
		}
	}
}
