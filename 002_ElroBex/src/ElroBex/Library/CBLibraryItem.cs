namespace ElroBex.Library
{
	using System;
	using System.ComponentModel;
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
			if (this._Parent is ICBLibrary)
				((ICBLibrary)this._Parent).SetActiveItem(this);
		}

		public virtual void ReadXml(XmlReader reader)
		{
			throw new NotImplementedException();
		}

		public virtual void WriteXml(XmlWriter writer)
		{
			throw new NotImplementedException();
		}
	}
}
