/*
 * Wraps a PropertyDescriptor and forwards values, types and read-only state to it. It changes
 * three things: reset is always offered, the description gets a "! " prefix, and serialization is
 * skipped for null values and for ICBValue values marked IsDefault.
 */
using System;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using ElroBex.Geom;
using System.Runtime.CompilerServices;
using ElroBex.Values;
using System.Data;

namespace PropertyWrappers
{
	class WrappedPropertyDescriptor:PropertyDescriptor
	{
		private PropertyDescriptor inner;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WrappedPropertyDescriptor(PropertyDescriptor descriptor):base(descriptor)
		{
			inner = descriptor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanResetValue(object component)
		{
			return true;
		}

		public override Type ComponentType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return inner.ComponentType;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object GetValue(object component)
		{
			return inner.GetValue(component);
		}

		public override bool IsReadOnly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return inner.IsReadOnly;
			}
		}

		public override Type PropertyType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return inner.PropertyType;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ResetValue(object component)
		{
			inner.ResetValue(component);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetValue(object component, object value)
		{
			inner.SetValue(component, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool ShouldSerializeValue(object component)
		{
			// Reads through GetValue, so the result reflects the wrapped descriptor's value.
			object value = GetValue(component);
			if (value == null)
			{
				return false;
			}
			// A value that reports itself as default is not written, in the same way as null; any
			// other value, including non-ICBValue objects, is written.
			if (value is ICBValue && ((ICBValue) value).IsDefault)
			{
				return false;
			}
			return true;
		}

		public override string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A null wrapped description yields just "! ", since string concatenation treats
				// null as empty.
				return "! " + inner.Description;
			}
		}

		public override string DisplayName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return inner.DisplayName;
			}
		}
	}
}
