/*
 * Event data that carries one value that handlers can read or replace, and a Cancel flag that
 * starts false so a handler can veto the action.
 */
namespace Events
{
	using System;

	class CancelableValueEventArgs : EventArgs
	{
		private Object _object;
		private bool _cancel;

		public CancelableValueEventArgs(object Item)
		{
			this.SetValue(Item);
			this.Cancel = false;
		}

		public Object GetValue()
		{
			return _object;
		}

		public void SetValue(Object value)
		{
			_object = value;
		}

		public bool Cancel
		{
			get { return _cancel; }
			set { _cancel = value; }
		}

	} // class
} // namespace
