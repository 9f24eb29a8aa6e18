using System;
using System.ComponentModel;

namespace ElroBex.CAM
{
	/// <summary>
	/// Converter of the ToolProfiles enum.
	/// </summary>
	public class ToolProfileTypeConverter : EnumConverter
	{
		public ToolProfileTypeConverter(Type type)
			: base(type)
		{
		}
	}
}
