/*
 * Internal hooks for property changes, each called with the property name and the new value, and a
 * delegate for value-changing events.
 */
namespace ElroBex.UI
{
	using System.Windows.Forms;

	using ElroBex.Util;

	internal interface IPropertyChanged
	{
		void PropertyChanged(string propertyname, object newvalue);
		void PropertyChanging(string propertyname, object newvalue);
	}

	internal delegate void GenericValueChangingHandler(
		object sender,
		GenericValueChangingEventArgs eventArgs);

}
