/*
 * States of a computed value, and the choices for a cache conflict.
 */
namespace ElroBex.Values
{
	using System;
	using System.ComponentModel;

	using ElroBex.Geom;

	using ElroBex.Util;

	public enum CBValueStates
	{
		/// <summary>
		/// The two failure states are negative; Default is 0 and so is the zero value.
		/// </summary>
		Error = -2,
		Undefined = -1,
		Default = 0,
		Value = 1,
		Auto = 2,
	}

	[TypeConverter(typeof(EnumWithAttributeTranslateTypeConverter))]
	public enum CacheConflictAction
	{
		Unspecified,
		[Description("Cancel Action")]
		CancelAction,
		[Description("Use New Value")]
		UseNewValue,
		[Description("Use Old Value")]
		UseOldValue,
	}
}
