using System;
using ElroBex.Library;

namespace ElroBex.CAM
{
	/// <summary>
	/// A post processor: the G-code template of one machine control, kept in its own file. The
	/// active item of its collection is the default post processor.
	/// </summary>
	[Serializable]
	public class PostProcessor : CBLibraryItem
	{
		private string _FileName;

		public PostProcessor()
		{
		}

		public PostProcessor(string name)
			: base(name)
		{
		}

		public string FileName
		{
			get
			{
				return this._FileName;
			}
			set
			{
				this._FileName = value;
			}
		}

		/// <summary>
		/// Writes the post processor to FileName.
		/// </summary>
		public bool SaveToXml()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Reads the post processor from FileName.
		/// </summary>
		public bool ReadFromXml(bool reload)
		{
			throw new NotImplementedException();
		}
	}
}
