using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using ElroBex.Library;
using ElroBex.UI;

namespace ElroBex.CAM
{
	/// <summary>
	/// A CAM template kept in a CAM style library. Style names the style it inherits from. The
	/// active style is also the active CAM template of the main UI.
	/// </summary>
	[Serializable]
	public class CAMStyle : CAMTemplate, ICBLibraryItem
	{
		private string _Style;

		private object _Parent;

		public CAMStyle()
		{
		}

		public CAMStyle(string name)
		{
			this.Name = name;
		}

		[Description("The name of the style this style inherits its settings from.")]
		public string Style
		{
			get
			{
				return this._Style;
			}
			set
			{
				this._Style = value;
			}
		}

		[XmlIgnore, Browsable(false)]
		public string DisplayName
		{
			get
			{
				return this.Name;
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

		public void SetActive()
		{
			if (this._Parent is ICBLibrary)
				((ICBLibrary)this._Parent).SetActiveItem(this);
			ElroBexUI.ActiveCAMTemplate = this;
		}

		public void ReadXml(XmlReader reader)
		{
			throw new NotImplementedException();
		}

		public void WriteXml(XmlWriter writer)
		{
			throw new NotImplementedException();
		}
	}
}
