namespace ElroBex.Library
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Xml.Serialization;

	/// <summary>
	/// A library file of named items (tools, materials, machines). Items are looked up by name; the
	/// display order is by name. New libraries take their name from the file name.
	/// </summary>
	[Serializable]
	public class CBLibrary<T> : ICBLibrary, ICBLibrary<T>
		where T : class, ICBLibraryItem
	{
		private List<T> _Items = new List<T>();

		private string _Name;

		private string _FileName;

		private object _Parent;

		private bool _SerializeItems = true;

		private bool _Changed;

		private DateTime _FileDate;

		private T _ActiveItem;

		[field: NonSerialized]
		public event EventHandler ItemAdded;

		[field: NonSerialized]
		public event EventHandler ItemRemoved;

		[field: NonSerialized]
		public event EventHandler ItemRenamed;

		[field: NonSerialized]
		public event EventHandler Reload;

		public CBLibrary()
		{
		}

		public CBLibrary(string file)
		{
			this._FileName = file;
			this._Name = Path.GetFileNameWithoutExtension(file);
		}

		public T this[int index]
		{
			get
			{
				return this._Items[index];
			}
		}

		public int Count
		{
			get
			{
				return this._Items.Count;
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

		public string DisplayName
		{
			get
			{
				return this._Name;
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

		public DateTime FileDate
		{
			get
			{
				return this._FileDate;
			}
		}

		public bool SerializeItems
		{
			get
			{
				return this._SerializeItems;
			}
			set
			{
				this._SerializeItems = value;
			}
		}

		/// <summary>
		/// The items by name; of items sharing a name only the first is listed.
		/// </summary>
		[XmlIgnore]
		public SortedList<string, T> NameIndex
		{
			get
			{
				SortedList<string, T> index = new SortedList<string, T>();
				foreach (T item in this._Items)
				{
					if (item.Name != null && !index.ContainsKey(item.Name))
						index.Add(item.Name, item);
				}
				return index;
			}
		}

		public bool Contains(string key)
		{
			return this.Find(key) != null;
		}

		public int IndexOf(string key)
		{
			for (int i = 0; i < this._Items.Count; i++)
			{
				if (this._Items[i].Name == key)
					return i;
			}
			return -1;
		}

		public int IndexOf(T item)
		{
			return this._Items.IndexOf(item);
		}

		public int DisplayIndexOf(object item)
		{
			return this.DisplayIndexOf(item as T);
		}

		public int DisplayIndexOf(T item)
		{
			if (item == null)
				return -1;
			return this.NameIndex.IndexOfValue(item);
		}

		public T Find(string name)
		{
			foreach (T item in this._Items)
			{
				if (item.Name == name)
					return item;
			}
			return null;
		}

		public T Find(T item)
		{
			if (item == null)
				return null;
			if (this._Items.Contains(item))
				return item;
			return this.Find(item.Name);
		}

		/// <summary>
		/// The base name if no item has it, else the base name followed by the first free number.
		/// </summary>
		public string GetUniqueName(string basename)
		{
			return LibraryNames.Unique(basename, this.Contains);
		}

		/// <summary>
		/// Renames the library and its file.
		/// </summary>
		public bool Rename(string newname)
		{
			if (!LibraryNames.RenameFile(ref this._FileName, newname))
				return false;
			this._Name = newname;
			return true;
		}

		public bool RenameItem(string from, string to)
		{
			T item = this.Find(from);
			if (item == null || this.Contains(to))
				return false;
			item.Name = to;
			this._Changed = true;
			if (this.ItemRenamed != null)
				this.ItemRenamed(item, EventArgs.Empty);
			return true;
		}

		public void Add(object o)
		{
			this.Add((T)o);
		}

		public void Add(T item)
		{
			this._Items.Add(item);
			item.Parent = this;
			this._Changed = true;
			if (this.ItemAdded != null)
				this.ItemAdded(item, EventArgs.Empty);
		}

		public bool Remove(string name)
		{
			return this.Remove(this.Find(name));
		}

		public bool Remove(object item)
		{
			return this.Remove(item as T);
		}

		public bool Remove(T item)
		{
			if (item == null || !this._Items.Remove(item))
				return false;
			if (item.Parent == this)
				item.Parent = null;
			if (this._ActiveItem == item)
				this._ActiveItem = null;
			this._Changed = true;
			if (this.ItemRemoved != null)
				this.ItemRemoved(item, EventArgs.Empty);
			return true;
		}

		/// <summary>
		/// Writes the library to FileName.
		/// </summary>
		public bool SaveToXml()
		{
			try
			{
				string folder = Path.GetDirectoryName(this._FileName);
				if (!string.IsNullOrEmpty(folder))
					Directory.CreateDirectory(folder);
				using (TextWriter writer = new StreamWriter(this._FileName, false))
				{
					this._Serializer().Serialize(writer, this._SerializeItems ? this._Items : new List<T>());
				}
				this._FileDate = File.GetLastWriteTime(this._FileName);
				this._Changed = false;
			}
			catch (Exception ex)
			{
				ThisApplication.HandleException(ex);
				return false;
			}
			return true;
		}

		public bool ReadFromXml()
		{
			return this.ReadFromXml(false);
		}

		/// <summary>
		/// Reads the library from FileName; with reload, the items held are replaced.
		/// </summary>
		public bool ReadFromXml(bool reload)
		{
			List<T> items;
			try
			{
				using (TextReader reader = new StreamReader(this._FileName))
				{
					items = (List<T>)this._Serializer().Deserialize(reader);
				}
				this._FileDate = File.GetLastWriteTime(this._FileName);
			}
			catch (Exception ex)
			{
				ThisApplication.HandleException(ex);
				return false;
			}
			string active = this._ActiveItem != null ? this._ActiveItem.Name : null;
			if (reload)
			{
				foreach (T item in this._Items)
					item.Parent = null;
				this._Items.Clear();
				this._ActiveItem = null;
			}
			foreach (T item in items)
			{
				this._Items.Add(item);
				item.Parent = this;
				if (reload && active != null && item.Name == active)
					this._ActiveItem = item;
			}
			this._Changed = false;
			if (this.Reload != null)
				this.Reload(this, EventArgs.Empty);
			return true;
		}

		/// <summary>
		/// The file holds the items as a list under an element named after the library class.
		/// </summary>
		private XmlSerializer _Serializer()
		{
			return new XmlSerializer(typeof(List<T>), new XmlRootAttribute(this.GetType().Name));
		}

		public bool IsActiveItem(ICBLibraryItem item)
		{
			return item != null && item == this._ActiveItem;
		}

		public void SetActiveItem(ICBLibraryItem item)
		{
			this._ActiveItem = item as T;
		}

		public ICBLibraryItem FirstItem()
		{
			return this._Items.Count > 0 ? this._Items[0] : null;
		}

		public ICBLibraryItem FirstItem(string name)
		{
			return this.Find(name);
		}

		public bool HasChanges()
		{
			return this._Changed;
		}

		/// <summary>
		/// Saves the library when it has changes.
		/// </summary>
		public bool Update()
		{
			return !this._Changed || this.SaveToXml();
		}

		public IEnumerator<T> GetDisplayEnumerator()
		{
			return this.NameIndex.Values.GetEnumerator();
		}

		IEnumerator ICBLibrary.GetDisplayEnumerator()
		{
			return this.GetDisplayEnumerator();
		}
	}
}
