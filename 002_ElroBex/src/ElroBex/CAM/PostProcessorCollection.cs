using System;
using ElroBex.Library;

namespace ElroBex.CAM
{
	/// <summary>
	/// The post processors of the post processor folder, one file each.
	/// </summary>
	[Serializable]
	public class PostProcessorCollection : CBLibrary<PostProcessor>
	{
		private string _Folder;

		public PostProcessorCollection()
		{
		}

		public string Folder
		{
			get
			{
				return this._Folder;
			}
			set
			{
				this._Folder = value;
			}
		}

		/// <summary>
		/// Reads every post processor file of Folder, replacing the post processors held.
		/// </summary>
		public void ScanFolder()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Writes every post processor to its file.
		/// </summary>
		public void SaveAll()
		{
			throw new NotImplementedException();
		}
	}
}
