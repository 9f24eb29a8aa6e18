/*
 * Carries an arbitrary object through an event together with a Cancel flag that handlers can set;
 * the constructor stores the value and starts Cancel as false.
 */
using System;

namespace Events
{
    class ObjectCancelEventArgs : EventArgs
    {
        private object value;
        private bool cancel;
        
        public object GetValue()
        {
            return value;
        }
        
        public void SetValue(object newValue)
        {
            value = newValue;
        }
        
        public bool Cancel {
            get {
                return cancel;
            }
            set {
                cancel = value;
            }
        }
        
        public ObjectCancelEventArgs(object value)
        {
            SetValue (value);
            Cancel = false;
        }
    }
}
