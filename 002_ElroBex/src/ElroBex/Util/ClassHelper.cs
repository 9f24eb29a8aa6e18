namespace ElroBex.Util
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// Reflection lookups on objects and types.
	/// </summary>
	public static class ClassHelper
	{
		/// <summary>
		/// False for a null object.
		/// </summary>
		public static bool HasInterface(object obj, string interfaceName)
		{
			return obj != null && obj.GetType().GetInterface(interfaceName) != null;
		}

		public static PropertyDescriptorCollection GetPropertyDescriptors(Type type)
		{
			return TypeDescriptor.GetProperties(type);
		}
	}
}
