/*
 * Contract for receiving a property's name and value, before and after it changes.
 */
namespace ChangeNotification
{
	internal interface IPropertyChangeSink
	{
		void PropertyChanged(string propertyName, object value);

		void PropertyChanging(string propertyName, object value);
	}
}
