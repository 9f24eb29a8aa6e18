namespace ElroBex.Util
{
	using System;

	/// <summary>
	/// Arguments of GenericValueChangingHandler.
	/// </summary>
	public class GenericValueChangingEventArgs : EventArgs
	{
	}
}
