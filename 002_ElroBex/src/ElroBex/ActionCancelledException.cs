namespace ElroBex
{
	using System;

	/// <summary>
	/// Thrown to abandon an action the user cancelled; the unhandled-exception handler logs it
	/// instead of reporting an error.
	/// </summary>
	public class ActionCancelledException : Exception
	{
	}
}
