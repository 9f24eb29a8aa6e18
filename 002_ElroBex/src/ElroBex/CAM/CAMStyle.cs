using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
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

		/// <summary>
		/// A style with the settings and name of a plain template.
		/// </summary>
		public CAMStyle(CAMTemplate src)
			: base(src)
		{
			this.Name = src.Name;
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
			CBLibraryItem.SetActive(this);
			ElroBexUI.ActiveCAMTemplate = this;
		}

		/// <summary>
		/// The settings the style stands for: those of the style it inherits from (found by name in
		/// the same library, itself resolved), overridden by every setting this style changed from
		/// a new template's. A style without a parent, or whose parent is not found, stands for
		/// itself.
		/// </summary>
		public CAMTemplate Resolve()
		{
			return this._Resolve(new List<CAMStyle>());
		}

		private CAMTemplate _Resolve(List<CAMStyle> seen)
		{
			CAMStyleLibrary lib = this._Parent as CAMStyleLibrary;
			CAMStyle parent = (lib != null && !string.IsNullOrEmpty(this._Style)) ? lib.Find(this._Style) : null;
			if (parent == null || parent == this || seen.Contains(parent))
				return this;
			seen.Add(this);
			CAMTemplate result = new CAMTemplate(parent._Resolve(seen));
			CAMTemplate fresh = new CAMTemplate();
			foreach (PropertyInfo pi in typeof(CAMTemplate).GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (pi.DeclaringType != typeof(CAMTemplate) || !pi.CanRead || !pi.CanWrite || pi.Name == "Name")
					continue;
				object own = pi.GetValue(this, null);
				if (!_SameSetting(own, pi.GetValue(fresh, null)))
					pi.SetValue(result, own, null);
			}
			result.Name = this.Name;
			return result;
		}

		/// <summary>
		/// Settings held in objects (lead-in, tabs, ...) are compared by their XML.
		/// </summary>
		private static bool _SameSetting(object a, object b)
		{
			if (a == null || b == null)
				return a == b;
			if (a is string || a.GetType().IsValueType)
				return a.Equals(b);
			return _Xml(a) == _Xml(b);
		}

		private static string _Xml(object o)
		{
			StringWriter text = new StringWriter();
			new XmlSerializer(o.GetType()).Serialize(text, o);
			return text.ToString();
		}

		public void ReadXml(XmlReader reader)
		{
			CBLibraryItem.ReadXml(this, reader);
		}

		public void WriteXml(XmlWriter writer)
		{
			new XmlSerializer(typeof(CAMStyle)).Serialize(writer, this);
		}
	}
}
