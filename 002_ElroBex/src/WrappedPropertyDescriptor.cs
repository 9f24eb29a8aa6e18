/*
 * Wraps an existing property descriptor and forwards most queries and value access to it, while
 * changing two answers: reset is always reported as possible, and serialization is skipped for
 * null values and default ICBValue values.
 */
using System;
using System.ComponentModel;
using ElroBex.UI;
using System.Drawing.Design;
using ElroBex.Geom;
using ElroBex.CAD;

internal class WrappedPropertyDescriptor : PropertyDescriptor
{
	public WrappedPropertyDescriptor(PropertyDescriptor p)
		: base(p)
	{
		this.innerDescriptor = p;
	}
	/// <summary>
	/// Returns true whatever the component, so callers may offer a reset that the inner descriptor
	/// then performs.
	/// </summary>
	public override bool CanResetValue(object component) 
	{
		return true;
	}
	
	public override System.Type ComponentType 
	{ 
		get 
		{
			return innerDescriptor.ComponentType;
		}
	}
	
	public override object GetValue(object component)
	{
		return innerDescriptor.GetValue(component);
	}
	
	public override bool IsReadOnly { 
		get { 
			return innerDescriptor.IsReadOnly;
		}
	}
	
	public override System.Type PropertyType {
		get {
			return innerDescriptor.PropertyType;
		}
	}
	
	public override void ResetValue(object component) 
	{
		innerDescriptor.ResetValue(component);
	}
	
	public override void SetValue(object component, object value)
	{
		innerDescriptor.SetValue(component, value);
	}
	
	/// <summary>
	/// Reads through GetValue, so the check sees the inner descriptor's current value.
	/// </summary>
	public override bool ShouldSerializeValue(object component)
	{
		object v = GetValue(component);
		if (v == null)
			return false;
		if (v is ElroBex.Values.ICBValue && ((ElroBex.Values.ICBValue)v).IsDefault)
			return false;
		return true ;
	}
	
	public override string Description { 
		get { 
			return innerDescriptor.Description;
		}
	}
	
	public override string DisplayName { 
		get { 
			return innerDescriptor.DisplayName;
		}
	}
	/// <summary>
	/// Set once in the constructor; every forwarded member reads it.
	/// </summary>
	private PropertyDescriptor innerDescriptor;
}
