using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElroBex
{
	/// <summary>
	/// Shown at start when the system data folder is not writable: offers to set its
	/// permissions (the -p task, which needs administrator rights) or to go on without.
	/// </summary>
	public class SetPermissionForm : Form
	{
		private Label _MessageLabel;
		private Button _SetButton;
		private Button _CloseButton;

		public SetPermissionForm()
		{
			_MessageLabel = new Label();
			_MessageLabel.Text = "ElroBex cannot write to its system data folder. Set the folder's permissions now? This needs administrator rights.";
			_MessageLabel.Location = new Point(12, 12);
			_MessageLabel.Size = new Size(360, 60);

			_SetButton = new Button();
			_SetButton.Text = "Set permissions";
			_SetButton.Location = new Point(176, 80);
			_SetButton.Size = new Size(115, 23);
			_SetButton.Click += new EventHandler(SetButton_Click);

			_CloseButton = new Button();
			_CloseButton.Text = "Close";
			_CloseButton.DialogResult = DialogResult.Cancel;
			_CloseButton.Location = new Point(297, 80);
			_CloseButton.Size = new Size(75, 23);

			Text = "ElroBex";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(384, 115);
			AcceptButton = _SetButton;
			CancelButton = _CloseButton;
			Controls.Add(_MessageLabel);
			Controls.Add(_SetButton);
			Controls.Add(_CloseButton);
		}

		/// <summary>
		/// Restarts the program as administrator with the -p switch, then closes.
		/// </summary>
		private void SetButton_Click(object sender, EventArgs e)
		{
			ElroBexAdmin.RunAsAdmin("-p");
			Close();
		}
	}
}
