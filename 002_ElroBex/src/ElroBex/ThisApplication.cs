namespace ElroBex
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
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

		/// <summary>
		/// The message log of the main window's layout; while there is none, messages go to the
		/// error output.
		/// </summary>
		public static TextBoxBase MessageLog { get; set; }

		#region Log
		public static void AddLogMessage(string message)
		{
			AddLogMessage(LogLevel.Info, message);
		}

		public static void AddLogMessage(string format, params object[] args)
		{
			AddLogMessage(LogLevel.Info, string.Format(format, args));
		}

		/// <summary>
		/// Level 0 is an error, 1 a warning, 2 information.
		/// </summary>
		public static void AddLogMessage(int level, string message)
		{
			AddLogMessage((LogLevel)level, message);
		}

		public static void AddLogMessage(LogLevel level, string message)
		{
			string line = string.Format("{0:HH:mm:ss} {1}: {2}", DateTime.Now, level, message);
			TextBoxBase log = MessageLog;
			if (log == null || log.IsDisposed)
			{
				Console.Error.WriteLine(line);
				return;
			}
			MethodInvoker append = delegate
			{
				log.AppendText(line + Environment.NewLine);
			};
			if (log.InvokeRequired)
				log.BeginInvoke(append);
			else
				append();
		}

		/// <summary>
		/// Logs the exception with its stack trace and shows its message.
		/// </summary>
		public static void HandleException(Exception ex)
		{
			AddLogMessage(LogLevel.Error, ex.ToString());
			MsgBox(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		#endregion

		#region Messages and prompts
		public static DialogResult MsgBox(string text)
		{
			return MsgBox(text, MessageBoxButtons.OK, MessageBoxIcon.None);
		}

		public static DialogResult MsgBox(string text, MessageBoxButtons buttons)
		{
			return MsgBox(text, buttons, MessageBoxIcon.None);
		}

		/// <summary>
		/// Shows the message over the main window, on its thread when called from another.
		/// </summary>
		public static DialogResult MsgBox(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			Form owner = TopWindow;
			if (owner == null || owner.IsDisposed || !owner.IsHandleCreated)
				return MessageBox.Show(text, "ElroBex", buttons, icon);
			if (owner.InvokeRequired)
			{
				return (DialogResult)owner.Invoke(new Func<DialogResult>(
					delegate { return MessageBox.Show(owner, text, "ElroBex", buttons, icon); }));
			}
			return MessageBox.Show(owner, text, "ElroBex", buttons, icon);
		}

		/// <summary>
		/// Asks for a value of the given type; returns the boxed value, or null when the user
		/// cancels. The text last entered under the same title is offered again.
		/// </summary>
		public static object PromptForValue(string title, string prompt, Type type)
		{
			using (PromptForm form = new PromptForm(title, prompt, type, GetPromptHistory(title)))
			{
				if (form.ShowDialog(TopWindow) != DialogResult.OK)
					return null;
				SetPromptHistory(title, form.EnteredText);
				return form.Value;
			}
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

		/// <summary>
		/// Aborts the worker threads still running; the owner's cursor shows the wait meanwhile.
		/// </summary>
		public static void AbortWorkerThreads(Form owner)
		{
			List<Thread> running = new List<Thread>();
			lock (_WorkerThreads)
			{
				foreach (Thread t in _WorkerThreads)
				{
					if (t.IsAlive)
						running.Add(t);
				}
				_WorkerThreads.Clear();
			}
			Cursor old = owner.Cursor;
			owner.Cursor = Cursors.WaitCursor;
			try
			{
				foreach (Thread t in running)
				{
					t.Abort();
					t.Join(1000);
				}
			}
			finally
			{
				owner.Cursor = old;
			}
		}
		#endregion

		/// <summary>
		/// The input form of PromptForValue: the prompt, one text box, OK and Cancel. OK closes
		/// it only when the text reads as a value of the requested type.
		/// </summary>
		private class PromptForm : Form
		{
			private readonly Type _Type;
			private readonly TextBox _TextBox;

			public object Value;

			public PromptForm(string title, string prompt, Type type, string text)
			{
				_Type = type;

				Label label = new Label();
				label.Text = prompt;
				label.Location = new Point(12, 12);
				label.Size = new Size(360, 48);

				_TextBox = new TextBox();
				_TextBox.Location = new Point(12, 64);
				_TextBox.Size = new Size(360, 20);
				_TextBox.Text = text ?? string.Empty;

				Button ok = new Button();
				ok.Text = "OK";
				ok.Location = new Point(216, 96);
				ok.Size = new Size(75, 23);
				ok.Click += new EventHandler(OK_Click);

				Button cancel = new Button();
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				cancel.Location = new Point(297, 96);
				cancel.Size = new Size(75, 23);

				Text = title;
				FormBorderStyle = FormBorderStyle.FixedDialog;
				MaximizeBox = false;
				MinimizeBox = false;
				ShowInTaskbar = false;
				StartPosition = FormStartPosition.CenterParent;
				ClientSize = new Size(384, 131);
				AcceptButton = ok;
				CancelButton = cancel;
				Controls.Add(label);
				Controls.Add(_TextBox);
				Controls.Add(ok);
				Controls.Add(cancel);
			}

			public string EnteredText
			{
				get { return _TextBox.Text; }
			}

			private void OK_Click(object sender, EventArgs e)
			{
				try
				{
					Value = TypeDescriptor.GetConverter(_Type).ConvertFromString(
						null, CultureInfo.CurrentCulture, _TextBox.Text);
				}
				catch (Exception)
				{
					MessageBox.Show(this, string.Format("\"{0}\" is not a valid {1}.", _TextBox.Text, _Type.Name),
						Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				DialogResult = DialogResult.OK;
			}
		}
	}
}
