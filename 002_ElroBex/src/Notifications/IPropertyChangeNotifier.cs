namespace Notifications
{
	/// <summary>
	/// Normal interface for a class that expects to be
	/// notified of property changes.
	/// </summary>
	interface IPropertyChangeNotifier
	{
		/// <summary>
		/// Called with the property name and value once a change has happened; PropertyChanging is
		/// called before it.
		/// </summary>
		void PropertyChanged(string name, object value);
		void PropertyChanging(string name, object value);
	}
}
