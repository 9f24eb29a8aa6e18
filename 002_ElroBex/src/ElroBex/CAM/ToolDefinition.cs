using System;
using System.ComponentModel;
using ElroBex.Library;

namespace ElroBex.CAM
{
	/// <summary>
	/// A tool of a tool library; Index is its number, unique within the library.
	/// </summary>
	[Serializable]
	public class ToolDefinition : CBLibraryItem
	{
		private int _Index;

		public ToolDefinition()
		{
		}

		public ToolDefinition(string name, int index)
			: base(name)
		{
			this._Index = index;
		}

		[Category("Tool"), Description("The number of the tool.")]
		public int Index
		{
			get
			{
				return this._Index;
			}
			set
			{
				this._Index = value;
			}
		}
	}
}
