namespace ElroBex.Util
{
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Saved position, size and window state of a form, keyed by the form's Name. UserMetrics
	/// holds form-specific values such as splitter positions.
	/// </summary>
	public class FormMetrics
	{
		public string Name { get; set; }
		public int Left { get; set; }
		public int Top { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
		public FormWindowState WindowState { get; set; }
		public List<int> UserMetrics { get; set; }

		public FormMetrics()
		{
			UserMetrics = new List<int>();
		}

		/// <summary>
		/// Takes the normal (restored) bounds, so a maximised form keeps the size it returns to.
		/// </summary>
		public FormMetrics(Form form) : this()
		{
			Name = form.Name;
			Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
			Left = bounds.Left;
			Top = bounds.Top;
			Width = bounds.Width;
			Height = bounds.Height;
			WindowState = form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form.WindowState;
		}

		public void ApplyWindowState(Form form)
		{
			form.StartPosition = FormStartPosition.Manual;
			form.Bounds = new Rectangle(Left, Top, Width, Height);
			form.WindowState = WindowState;
		}
	}
}
