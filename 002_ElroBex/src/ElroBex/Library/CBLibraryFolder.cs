namespace ElroBex.Library
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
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
			if (!this.Contains(basename))
				return basename;
			for (int i = 1; ; i++)
			{
				string name = basename + i;
				if (!this.Contains(name))
					return name;
			}
		}

		public void Add(T library)
		{
			this._Libraries.Add(library);
			library.Parent = this;
		}

		public bool Remove(T library)
		{
			if (!this._Libraries.Remove(library))
				return false;
			if (library.Parent == this)
				library.Parent = null;
			return true;
		}

		/// <summary>
		/// Reads every library file of Folder, replacing the libraries held.
		/// </summary>
		public void ScanFolder()
		{
			throw new NotImplementedException();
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
