namespace ElroBex.Library
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Xml.Serialization;

	/// <summary>
	/// The libraries found in one folder (one library per file). Library names are compared
	/// without case, as file names.
	/// </summary>
	[Serializable]
	public class CBLibraryFolder<T> : IEnumerable<T>
		where T : class, ICBLibrary
	{
		private List<T> _Libraries = new List<T>();

		private string _Folder;

		private string _Name;

		private object _Parent;

		/// <summary>
		/// Raised when libraries are added, removed or read again, and when the active item
		/// changes.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler Changed;

		public CBLibraryFolder()
		{
		}

		public CBLibraryFolder(string folder)
		{
			this._Folder = folder;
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

		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
			}
		}

		[XmlIgnore]
		public object Parent
		{
			get
			{
				return this._Parent;
			}
			set
			{
				this._Parent = value;
			}
		}

		public int Count
		{
			get
			{
				return this._Libraries.Count;
			}
		}

		public T this[int index]
		{
			get
			{
				return this._Libraries[index];
			}
		}

		public bool Contains(string name)
		{
			foreach (T lib in this._Libraries)
			{
				if (string.Equals(lib.Name, name, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		/// <summary>
		/// The base name if no library has it, else the base name followed by the first free
		/// number.
		/// </summary>
		public string GetUniqueName(string basename)
		{
			return LibraryNames.Unique(basename, this.Contains);
		}

		/// <summary>
		/// A library whose file name has no folder gets its file in Folder.
		/// </summary>
		public void Add(T library)
		{
			PropertyInfo file = library.GetType().GetProperty("FileName");
			string name = file != null ? (string)file.GetValue(library, null) : null;
			if (!string.IsNullOrEmpty(name) && !Path.IsPathRooted(name) && !string.IsNullOrEmpty(this._Folder))
				file.SetValue(library, Path.Combine(this._Folder, name), null);
			this._Libraries.Add(library);
			library.Parent = this;
			this.OnChanged();
		}

		public bool Remove(T library)
		{
			if (!this._Libraries.Remove(library))
				return false;
			if (library.Parent == this)
				library.Parent = null;
			this.OnChanged();
			return true;
		}

		public void OnChanged()
		{
			if (this.Changed != null)
				this.Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Reads every library file of Folder, replacing the libraries held.
		/// </summary>
		public void ScanFolder()
		{
			foreach (T lib in this._Libraries)
			{
				if (lib.Parent == this)
					lib.Parent = null;
			}
			this._Libraries.Clear();
			if (!string.IsNullOrEmpty(this._Folder))
			{
				Directory.CreateDirectory(this._Folder);
				string[] files = Directory.GetFiles(this._Folder, "*.xml");
				Array.Sort(files, StringComparer.OrdinalIgnoreCase);
				foreach (string file in files)
				{
					T lib = (T)Activator.CreateInstance(typeof(T), file);
					// A file that cannot be read is reported by the library and left out.
					if (lib.ReadFromXml())
					{
						this._Libraries.Add(lib);
						lib.Parent = this;
					}
				}
			}
			this.OnChanged();
		}

		public IEnumerator<T> GetEnumerator()
		{
			return this._Libraries.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this._Libraries.GetEnumerator();
		}
	}
}
