namespace ElroBex.Library
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Reflection;
	using System.Xml;
	using System.Xml.Serialization;

	/// <summary>
	/// A named item of a library (tool, material, machine, post processor). Parent is the library
	/// that holds it; the active item is kept by that library.
	/// </summary>
	[Serializable]
	public abstract class CBLibraryItem : ICBLibraryItem
	{
		private string _Name;

		private object _Parent;

		protected CBLibraryItem()
		{
		}

		protected CBLibraryItem(string name)
		{
			this._Name = name;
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

		[XmlIgnore, Browsable(false)]
		public string DisplayName
		{
			get
			{
				return this._Name;
			}
		}

		[XmlIgnore, Browsable(false)]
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

		[XmlIgnore, Browsable(false)]
		public bool IsActive
		{
			get
			{
				return this._Parent is ICBLibrary && ((ICBLibrary)this._Parent).IsActiveItem(this);
			}
		}

		/// <summary>
		/// Makes this the active item of its library; nothing happens without a library.
		/// </summary>
		public void SetActive()
		{
			CBLibraryItem.SetActive(this);
		}

		/// <summary>
		/// Makes the item the active one of its library and clears the active item of the other
		/// libraries of the same folder; the folder then tells its views.
		/// </summary>
		internal static void SetActive(ICBLibraryItem item)
		{
			ICBLibrary lib = item.Parent as ICBLibrary;
			if (lib == null)
				return;
			IEnumerable folder = lib.Parent as IEnumerable;
			if (folder != null)
			{
				foreach (object o in folder)
				{
					if (o != lib && o is ICBLibrary)
						((ICBLibrary)o).SetActiveItem(null);
				}
			}
			lib.SetActiveItem(item);
			MethodInfo changed = lib.Parent != null ? lib.Parent.GetType().GetMethod("OnChanged") : null;
			if (changed != null)
				changed.Invoke(lib.Parent, null);
		}

		/// <summary>
		/// Reads the settings of the item from its XML element (as WriteXml writes it); the
		/// library it belongs to is kept.
		/// </summary>
		public virtual void ReadXml(XmlReader reader)
		{
			CBLibraryItem.ReadXml(this, reader);
		}

		public virtual void WriteXml(XmlWriter writer)
		{
			new XmlSerializer(this.GetType()).Serialize(writer, this);
		}

		internal static void ReadXml(object item, XmlReader reader)
		{
			object read = new XmlSerializer(item.GetType()).Deserialize(reader);
			foreach (PropertyInfo pi in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (pi.CanRead && pi.CanWrite && pi.GetIndexParameters().Length == 0
					&& !pi.IsDefined(typeof(XmlIgnoreAttribute), true))
					pi.SetValue(item, pi.GetValue(read, null), null);
			}
		}
	}
}
