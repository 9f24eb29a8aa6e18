using System.Windows.Forms;
using ElroBex.Util;

namespace ElroBex.UI
{
	/// <summary>
	/// The dialog the point-list property editors open: a point grid with OK and Cancel.
	/// </summary>
	public class PolylineItemUI : Form
	{
		public PointGrid PointGrid = new PointGrid();

		public PolylineItemUI()
		{
			Text = TextTranslation.Resource("Points");
			Width = 420;
			Height = 360;
			StartPosition = FormStartPosition.CenterParent;
			PointGrid.Dock = DockStyle.Fill;
			Controls.Add(PointGrid);
			AcceptButton = AddOKCancel(this);
		}

		/// <summary>
		/// Puts OK and Cancel at the bottom of the form, below the control that fills it (added
		/// first); Cancel is also the form's Escape. Returns OK.
		/// </summary>
		public static Button AddOKCancel(Form form)
		{
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Height = 34;
			Button cancel = new Button();
			cancel.Text = TextTranslation.Resource("Cancel");
			cancel.DialogResult = DialogResult.Cancel;
			Button ok = new Button();
			ok.Text = TextTranslation.Resource("OK");
			ok.DialogResult = DialogResult.OK;
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			form.Controls.Add(buttons);
			form.CancelButton = cancel;
			return ok;
		}
	}
}
