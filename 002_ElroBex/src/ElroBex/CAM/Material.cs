using System;
using ElroBex.Library;

namespace ElroBex.CAM
{
	/// <summary>
	/// A stock material of a material library.
	/// </summary>
	[Serializable]
	public class Material : CBLibraryItem
	{
		public Material()
		{
		}

		public Material(string name)
			: base(name)
		{
		}
	}
}
