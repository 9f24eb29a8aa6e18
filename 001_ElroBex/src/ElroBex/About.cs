using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ElroBex
{
	/// <summary>
	/// Help > About: the program's name, version, build date and runtime version.
	/// </summary>
	public class About : Form
	{
		private Label _DetailsLabel;
		private Button _OKButton;

		public About()
		{
			_DetailsLabel = new Label();
			_DetailsLabel.Location = new Point(12, 12);
			_DetailsLabel.Size = new Size(360, 110);

			_OKButton = new Button();
			_OKButton.Text = "OK";
			_OKButton.DialogResult = DialogResult.OK;
			_OKButton.Location = new Point(297, 130);
			_OKButton.Size = new Size(75, 23);

			Text = "About ElroBex";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(384, 165);
			AcceptButton = _OKButton;
			CancelButton = _OKButton;
			Controls.Add(_DetailsLabel);
			Controls.Add(_OKButton);
			Load += new EventHandler(About_Load);
		}

		/// <summary>
		/// Fills in the details from the program's assembly and the runtime. The build date is
		/// the date the program file was written.
		/// </summary>
		private void About_Load(object sender, EventArgs e)
		{
			Assembly program = typeof(About).Assembly;
			_DetailsLabel.Text = string.Format(
				"ElroBex\n\nVersion : {0}\nBuild Date : {1}\nFramework Version : {2}",
				program.GetName().Version,
				File.GetLastWriteTime(program.Location),
				Environment.Version);
		}
	}
}
