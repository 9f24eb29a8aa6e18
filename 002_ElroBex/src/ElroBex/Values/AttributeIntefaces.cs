/*
 * Declares four empty marker attributes that hold no data, so only whether one is present on a
 * target can carry meaning.
 */
using System;

namespace ElroBex.Values
{
	/// <summary>
	/// Unlike the other three, this one may only be placed on properties and fields.
	/// </summary>
	[System.AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
	public class CBKeyValueAttribute : System.Attribute
	{

	}

	[System.AttributeUsage(AttributeTargets.All, Inherited = true)]
	public class CBAllValuesAttribute : System.Attribute
	{

	}

	[System.AttributeUsage(AttributeTargets.All, Inherited = true)]
	public class CBAdvancedValueAttribute : System.Attribute
	{

	}

	[System.AttributeUsage(AttributeTargets.All, Inherited = true)]
	public class HasAdvancedPropertiesAttribute : System.Attribute
	{
	}
}
