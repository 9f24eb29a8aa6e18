using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ElroBex.Library;

namespace ElroBex.CAM
{
	/// <summary>
	/// A CAM style library file: the template collection of its styles, looked up by name. New
	/// libraries take their name from the file name.
	/// </summary>
	public class CAMStyleLibrary : CAMTemplateCollection, ICBLibrary, ICBLibrary<CAMStyle>
	{
		private string _Name;

		private string _FileName;

		private object _Parent;

		private bool _SerializeItems = true;

		private bool _Changed;

		private DateTime _FileDate;

		private CAMStyle _ActiveItem;

		public event EventHandler ItemAdded;

		public event EventHandler ItemRemoved;

		public event EventHandler ItemRenamed;

		public event EventHandler Reload;

		public CAMStyleLibrary()
		{
		}

		public CAMStyleLibrary(string file)
		{
			this._FileName = file;
			this._Name = Path.GetFileNameWithoutExtension(file);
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
		/// The styles by name; of styles sharing a name only the first is listed.
		/// </summary>
		public SortedList<string, CAMStyle> NameIndex
		{
			get
			{
				SortedList<string, CAMStyle> index = new SortedList<string, CAMStyle>();
				foreach (object o in this._items)
				{
					CAMStyle style = o as CAMStyle;
					if (style != null && style.Name != null && !index.ContainsKey(style.Name))
						index.Add(style.Name, style);
				}
				return index;
			}
		}

		public bool Contains(string key)
		{
			return this.IndexOf(key) >= 0;
		}

		public int IndexOf(string key)
		{
			for (int i = 0; i < this._items.Count; i++)
			{
				if (((CAMTemplate)this._items[i]).Name == key)
					return i;
			}
			return -1;
		}

		public int IndexOf(CAMStyle item)
		{
			return this._items.IndexOf(item);
		}

		public int DisplayIndexOf(object item)
		{
			return this.DisplayIndexOf(item as CAMStyle);
		}

		public int DisplayIndexOf(CAMStyle item)
		{
			if (item == null)
				return -1;
			return this.NameIndex.IndexOfValue(item);
		}

		public CAMStyle Find(string name)
		{
			int i = this.IndexOf(name);
			return i < 0 ? null : this._items[i] as CAMStyle;
		}

		public CAMStyle Find(CAMStyle item)
		{
			if (item == null)
				return null;
			if (this._items.Contains(item))
				return item;
			return this.Find(item.Name);
		}

		/// <summary>
		/// The base name if no style has it, else the base name followed by the first free number.
		/// </summary>
		public string GetUniqueName(string basename)
		{
			return ElroBex.Library.LibraryNames.Unique(basename, this.Contains);
		}

		/// <summary>
		/// Renames the library and its file.
		/// </summary>
		public bool Rename(string newname)
		{
			if (!ElroBex.Library.LibraryNames.RenameFile(ref this._FileName, newname))
				return false;
			this._Name = newname;
			return true;
		}

		public bool RenameItem(string from, string to)
		{
			int i = this.IndexOf(from);
			if (i < 0 || this.Contains(to))
				return false;
			CAMTemplate item = (CAMTemplate)this._items[i];
			item.Name = to;
			this._Changed = true;
			if (this.ItemRenamed != null)
				this.ItemRenamed(item, EventArgs.Empty);
			return true;
		}

		void ICBLibrary.Add(object o)
		{
			this.Add((CAMStyle)o);
		}

		public void Add(CAMStyle item)
		{
			base.Add(item);
			item.Parent = this;
			this._Changed = true;
			if (this.ItemAdded != null)
				this.ItemAdded(item, EventArgs.Empty);
		}

		public bool Remove(string name)
		{
			int i = this.IndexOf(name);
			return i >= 0 && this.Remove(this._items[i]);
		}

		public bool Remove(object item)
		{
			if (item == null || !this._items.Contains(item))
				return false;
			this._items.Remove(item);
			if (item is CAMStyle && ((CAMStyle)item).Parent == this)
				((CAMStyle)item).Parent = null;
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
			CAMTemplateCollection file = new CAMTemplateCollection();
			if (this._SerializeItems)
			{
				foreach (CAMTemplate t in this._items)
					file.Add(t);
			}
			if (!file.WriteCAMTemplateFile(this._FileName))
				return false;
			this._FileDate = File.GetLastWriteTime(this._FileName);
			this._Changed = false;
			return true;
		}

		public bool ReadFromXml()
		{
			return this.ReadFromXml(false);
		}

		/// <summary>
		/// Reads the library from FileName; with reload, the styles held are replaced.
		/// </summary>
		public bool ReadFromXml(bool reload)
		{
			// A missing or unreadable file gives null; reading errors are reported on the way.
			CAMTemplateCollection file = CAMTemplateCollection.ReadConfigFile(this._FileName);
			if (file == null)
				return false;
			string active = this._ActiveItem != null ? this._ActiveItem.Name : null;
			if (reload)
			{
				foreach (object o in this._items)
				{
					if (o is CAMStyle)
						((CAMStyle)o).Parent = null;
				}
				this._items.Clear();
				this._ActiveItem = null;
			}
			foreach (CAMTemplate t in file)
			{
				CAMStyle style = t as CAMStyle ?? new CAMStyle(t);
				base.Add(style);
				style.Parent = this;
				if (reload && active != null && style.Name == active)
					this._ActiveItem = style;
			}
			this._FileDate = File.GetLastWriteTime(this._FileName);
			this._Changed = false;
			if (this.Reload != null)
				this.Reload(this, EventArgs.Empty);
			return true;
		}

		public bool IsActiveItem(ICBLibraryItem item)
		{
			return item != null && item == this._ActiveItem;
		}

		public void SetActiveItem(ICBLibraryItem item)
		{
			this._ActiveItem = item as CAMStyle;
		}

		public ICBLibraryItem FirstItem()
		{
			foreach (object o in this._items)
			{
				if (o is CAMStyle)
					return (CAMStyle)o;
			}
			return null;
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

		public IEnumerator<CAMStyle> GetDisplayEnumerator()
		{
			return this.NameIndex.Values.GetEnumerator();
		}

		IEnumerator ICBLibrary.GetDisplayEnumerator()
		{
			return this.GetDisplayEnumerator();
		}
	}
}
