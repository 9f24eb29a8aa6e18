/*
 * Lathe operation choices, as int values 0 and 2, with a custom type converter.
 */
using System.ComponentModel;
using ElroBex.Util;

namespace ElroBexLathe
{
	[TypeConverter( typeof( EnumWithAttributeTranslateTypeConverter ) )]
	public enum LatheOperationOptions : int
	{
		[System.ComponentModel.Description( "External Turning" )]
		ExternalTurning = 0,

		/// <summary>
		/// Unlike ExternalTurning, Facing has no Description attribute.
		/// </summary>
		Facing = 2,
	}
}
