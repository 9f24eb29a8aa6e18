/*
 * Wraps another PropertyDescriptor and forwards the component type, property type, read-only flag,
 * description, display name and value get, set and reset to it. It differs from the wrapped
 * descriptor in two places: CanResetValue is always true, and ShouldSerializeValue skips null
 * values and ICBValue values whose IsDefault is true.
 */
using System;

namespace PropertyWrapping {
    /// <summary>
    /// This PropertyDescriptor wraps the actual PropertyDescriptor
    /// and delegates to it
    /// </summary>
    internal class DelegatingPropertyDescriptor : System.ComponentModel.PropertyDescriptor {
        /// <summary>
        /// The wrapped descriptor that receives every forwarded call; it is set once, in the
        /// constructor.
        /// </summary>
        private System.ComponentModel.PropertyDescriptor inner;

        /// <summary>
        /// Passing parent to the base constructor gives this descriptor the same name and
        /// attributes, while inner keeps the parent for the forwarded calls.
        /// </summary>
        public DelegatingPropertyDescriptor(System.ComponentModel.PropertyDescriptor parent) : base(parent) {
            inner = parent;
        }

        ///<summary>Can Reset Value</summary>
        public override bool CanResetValue(object component) {
            // Returns true for any component, so a reset is offered even where the wrapped
            // descriptor would refuse it; ResetValue still leaves the outcome to the wrapped
            // descriptor.
            return true;
        }

        public override Type ComponentType {
            get {
                return inner.ComponentType;
            }
        }

        public override object GetValue(object component) {
            return inner.GetValue(component);
        }

        public override bool IsReadOnly {
            get {
                return inner.IsReadOnly;
            }
        }

        public override Type PropertyType {
            get {
                return inner.PropertyType;
            }
        }

        public override void ResetValue(object component) {
            inner.ResetValue(component);
        }

        public override void SetValue(object component, object value) {
            inner.SetValue(component, value);
        }

        /// <summary>
        /// Ensures that CBValues are not serialized unless they have been modified from the default values.
        /// </summary>
        public override bool ShouldSerializeValue(object component) {
            // Reads through GetValue, so the check sees exactly what the wrapped descriptor
            // returns.
            object so = GetValue(component);
            if (so == null) return false;
            // Any other non-null value, including a non-default ICBValue, is serialized.
            if ((so is ElroBex.Values.ICBValue) && ((ElroBex.Values.ICBValue)so).IsDefault) return false;
            return true;
        }

        public override string Description {
            get {
                return inner.Description;
            }
        }
        public override string DisplayName {
            get {
                return inner.DisplayName;
            }
        }
    }
}
