/*
 * Wraps another property descriptor and forwards component type, property type, read-only state,
 * value access, reset, description and display name to it. Only the reset check and the
 * serialization check are decided here.
 */
using System;
using System.ComponentModel;
using ElroBex.Values;

namespace App.PropertyWrappers
{
	class DelegatingPropertyDescriptor : PropertyDescriptor
	{
		private PropertyDescriptor inner;

		public DelegatingPropertyDescriptor (PropertyDescriptor descriptor) : base (descriptor)
		{
			inner = descriptor;
		}

		/// <summary>
		/// Answers true for every component, whatever the wrapped descriptor would report.
		/// </summary>
		public override bool CanResetValue (object component) => true;

		public override Type ComponentType => inner.ComponentType;

		public override object GetValue (object component) => inner.GetValue (component);

		public override bool IsReadOnly => inner.IsReadOnly;

		public override Type PropertyType => inner.PropertyType;

		public override void ResetValue (object component) => inner.ResetValue (component);

		public override void SetValue (object component, object value) => inner.SetValue (component, value);

		/// <summary>
		/// Keeps a value only when it is non-null and, for ICBValue values, not marked default: a
		/// null value returns false, an ICBValue with IsDefault true returns false, anything else
		/// returns true.
		/// </summary>
		public override bool ShouldSerializeValue (object component)
		{
			object value = GetValue (component);
			if (value == null) {
				return false;
			}
			if (value is ICBValue && ((ICBValue)value).IsDefault) {
				return false;
			}
			return true;
		}

		public override string Description => inner.Description;

		public override string DisplayName => inner.DisplayName;
	}
}
