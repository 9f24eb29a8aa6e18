/*
 * The typed counterpart of ICBLibrary, adding events for added, removed and renamed items and for
 * reloads, a file name and date, and lookup by name or by item.
 */
namespace ElroBex.Library
{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Collections.Generic;
	using ElroBex.CAM;

	using System.Windows.Forms;

	public interface ICBLibrary<T>
	{
		/// <summary>
		/// A SortedList keyed by name, so each name appears only once and items enumerate in key
		/// order.
		/// </summary>
		SortedList<string, T> NameIndex { get; }

		int IndexOf(T item);

		int DisplayIndexOf(T item);

		T Find(string name);

		DateTime FileDate { get; }

		T Find(T item);

		bool IsActiveItem(ICBLibraryItem item);

		void SetActiveItem(ICBLibraryItem item);

		int Count { get; }

		string Name { get; set; }
		
		string DisplayName { get; }
		
		object Parent { get; set; }
		
		string FileName { get; set; }
		
		bool ReadFromXml();

		event EventHandler ItemAdded;
		
		event EventHandler ItemRemoved;
		
		event EventHandler ItemRenamed;

		event EventHandler Reload;
		
		bool HasChanges();
 
		bool Update();

		IEnumerator<T> GetDisplayEnumerator();
	}
}
