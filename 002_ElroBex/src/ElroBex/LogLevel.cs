namespace ElroBex
{
	/// <summary>
	/// Severity of a log message; the values are the numeric levels AddLogMessage also accepts.
	/// </summary>
	public enum LogLevel
	{
		Error = 0,
		Warning = 1,
		Info = 2,
	}
}
