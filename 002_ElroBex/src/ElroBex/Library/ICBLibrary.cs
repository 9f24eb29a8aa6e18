/*
 * Non-generic contracts for libraries of named items and for the items themselves. A library looks
 * items up by key, adds, renames and removes them, tracks one active item and loads and saves
 * itself as XML; each item reads and writes its own XML.
 */
namespace ElroBex.Library
{
	using System.Xml;
	using System.Collections;

	internal interface IAllowLabelEdit
	{
		bool AllowNameEdit {get;}
	}

	public interface ICBLibrary
	{
		bool Contains(string key);
		int IndexOf(string key);
		int DisplayIndexOf(object item);
		string Name {get;set;}
		string DisplayName {get;}
		object Parent {get;set;}
		string GetUniqueName(string basename);
		bool Rename(string newname);
		bool RenameItem(string from, string to);
		/// <summary>
		/// A string argument binds to this overload, not to Remove(object).
		/// </summary>
		bool Remove(string name);
		void Add(object o);
		bool Remove(object item);
		bool SerializeItems{get;set;}
		bool SaveToXml();
		int Count{get;}
		bool ReadFromXml();
		bool IsActiveItem(ICBLibraryItem item);
		void SetActiveItem(ICBLibraryItem item);
		ICBLibraryItem FirstItem();
		ICBLibraryItem FirstItem(string name);
		bool HasChanges();
		bool Update();
		IEnumerator GetDisplayEnumerator();
	}

	public interface ICBLibraryItem
	{
		string Name {get;set;}
		string DisplayName{get;}
		object Parent{get;set;}
		bool IsActive{get;}
		void ReadXml(XmlReader reader);
		void WriteXml(XmlWriter writer);
	}
	
}
