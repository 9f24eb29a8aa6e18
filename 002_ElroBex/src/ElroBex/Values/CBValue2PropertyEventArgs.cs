namespace ElroBex.Values
{
	using System;

	/// <summary>
	/// The value a CBValuePropertyEditor changed.
	/// </summary>
	public class CBValue2PropertyEventArgs : EventArgs
	{
		private ICBValue _Value;

		public CBValue2PropertyEventArgs(ICBValue value)
		{
			this._Value = value;
		}

		public ICBValue Value
		{
			get
			{
				return this._Value;
			}
		}
	}
}
