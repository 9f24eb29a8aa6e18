namespace ElroBex
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using System.Windows.Forms;

	/// <summary>
	/// Program-wide services: the main window, the message log, message boxes, value prompts and
	/// the worker threads still running. Log and message box calls may come from any thread.
	/// </summary>
	public static class ThisApplication
	{
		private static readonly List<Thread> _WorkerThreads = new List<Thread>();
		private static readonly Dictionary<string, string> _PromptHistory = new Dictionary<string, string>();

		public static Form TopWindow { get; set; }

		#region Log
		public static void AddLogMessage(string message)
		{
			throw new NotImplementedException();
		}

		public static void AddLogMessage(string format, params object[] args)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Level 0 is an error, 1 a warning, 2 information.
		/// </summary>
		public static void AddLogMessage(int level, string message)
		{
			throw new NotImplementedException();
		}

		public static void AddLogMessage(LogLevel level, string message)
		{
			throw new NotImplementedException();
		}

		public static void HandleException(Exception ex)
		{
			throw new NotImplementedException();
		}
		#endregion

		#region Messages and prompts
		public static DialogResult MsgBox(string text)
		{
			throw new NotImplementedException();
		}

		public static DialogResult MsgBox(string text, MessageBoxButtons buttons)
		{
			throw new NotImplementedException();
		}

		public static DialogResult MsgBox(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Asks for a value of the given type; returns the boxed value, or null when the user
		/// cancels.
		/// </summary>
		public static object PromptForValue(string title, string prompt, Type type)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The last text entered for a prompt, keyed by the prompt's title; null when there is
		/// none.
		/// </summary>
		public static string GetPromptHistory(string key)
		{
			string value;
			lock (_PromptHistory)
			{
				_PromptHistory.TryGetValue(key, out value);
			}
			return value;
		}

		public static void SetPromptHistory(string key, string value)
		{
			lock (_PromptHistory)
			{
				_PromptHistory[key] = value;
			}
		}
		#endregion

		#region Worker threads
		public static bool WorkerThreadsRunnig
		{
			get
			{
				lock (_WorkerThreads)
				{
					foreach (Thread t in _WorkerThreads)
					{
						if (t.IsAlive)
							return true;
					}
				}
				return false;
			}
		}

		public static void AbortWorkerThreads(Form owner)
		{
			throw new NotImplementedException();
		}
		#endregion
	}
}
