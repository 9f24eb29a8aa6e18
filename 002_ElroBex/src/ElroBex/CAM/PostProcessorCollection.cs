using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ElroBex.Library;
using ElroBex.Util;

namespace ElroBex.CAM
{
	/// <summary>
	/// The post processors of the post processor folder, one file each. The active item is the
	/// default post processor; its name is kept in the settings as DefaultName.
	/// </summary>
	[Serializable]
	public class PostProcessorCollection : CBLibrary<PostProcessor>
	{
		public const string FileExtension = ".xml";

		private string _Folder;

		private string _DefaultName = "Default";

		public PostProcessorCollection()
		{
			this.Name = "Post Processors";
		}

		/// <summary>
		/// The folder of the post processor files; PostProcessors in the settings folder unless
		/// set.
		/// </summary>
		public string Folder
		{
			get
			{
				if (string.IsNullOrEmpty(this._Folder))
					return Path.Combine(ElroBexConfig.SettingsFolder, "PostProcessors");
				return this._Folder;
			}
			set
			{
				this._Folder = value;
			}
		}

		/// <summary>
		/// The settings keep the folder only when it was set.
		/// </summary>
		public bool ShouldSerializeFolder()
		{
			return !string.IsNullOrEmpty(this._Folder);
		}

		public string DefaultName
		{
			get
			{
				return this._DefaultName;
			}
			set
			{
				this._DefaultName = value;
			}
		}

		/// <summary>
		/// The post processors shipped with the program (PostProcessors beside it), copied into
		/// an empty folder.
		/// </summary>
		[XmlIgnore]
		public static string ProgramFolder
		{
			get
			{
				return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PostProcessors");
			}
		}

		/// <summary>
		/// The default post processor: the active one, else the first; null when there is none.
		/// </summary>
		[XmlIgnore]
		public PostProcessor DefaultPost
		{
			get
			{
				for (int i = 0; i < this.Count; i++)
				{
					if (this.IsActiveItem(this[i]))
						return this[i];
				}
				return this.Count > 0 ? this[0] : null;
			}
		}

		public void SetDefault(PostProcessor pp)
		{
			this.SetActiveItem(pp);
			this._DefaultName = pp.Name;
		}

		/// <summary>
		/// Reads every post processor file of Folder, replacing the post processors held. A
		/// folder without post processors first gets the ones shipped with the program. A file
		/// that cannot be read is reported in the log and the others are read.
		/// </summary>
		public void ScanFolder()
		{
			while (this.Count > 0)
				this.Remove(this[0]);
			string folder = this.Folder;
			try
			{
				Directory.CreateDirectory(folder);
				if (Directory.GetFiles(folder, "*" + FileExtension).Length == 0 && Directory.Exists(ProgramFolder))
				{
					foreach (string file in Directory.GetFiles(ProgramFolder, "*" + FileExtension))
						File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
				}
			}
			catch (Exception ex)
			{
				ThisApplication.AddLogMessage(LogLevel.Error,
					string.Format("Error reading post processor folder : {0}\r\n{1}", folder, ex.Message));
				return;
			}
			string[] files = Directory.GetFiles(folder, "*" + FileExtension);
			Array.Sort(files, StringComparer.OrdinalIgnoreCase);
			foreach (string file in files)
			{
				try
				{
					this.Add(PostProcessor.Read(file));
				}
				catch (Exception ex)
				{
					if (ex.InnerException != null)
						ex = ex.InnerException;
					ThisApplication.AddLogMessage(LogLevel.Error,
						string.Format("Error reading post processor file : {0}\r\n{1}", file, ex.Message));
				}
			}
			PostProcessor def = this.Find(this._DefaultName);
			if (def != null)
				this.SetActiveItem(def);
		}

		/// <summary>
		/// Writes every post processor to its file.
		/// </summary>
		public void SaveAll()
		{
			for (int i = 0; i < this.Count; i++)
				this[i].SaveToXml();
		}

		/// <summary>
		/// Adds the post processor under a name no other has, with its file in Folder.
		/// </summary>
		public void AddNew(PostProcessor pp, string basename)
		{
			pp.Name = this.GetUniqueName(basename);
			pp.FileName = Path.Combine(this.Folder, pp.Name + FileExtension);
			this.Add(pp);
		}
	}
}
