/*
 * Shows a list of layers in an owner-drawn list box, where each row has a colour swatch, a
 * visibility icon and the layer name. DrawItem and MouseDown use the same column layout, so a left
 * click on the swatch opens a colour picker and a click on the icon toggles visibility. The list
 * box holds the Layer objects themselves, so changes made here go straight onto those layers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using ElroBex.UI;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// Displays and manages a list of layers
	/// </summary>
	public class LayerList : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Items are the Layer objects themselves, and both handlers cast them back to Layer by
		/// index.
		/// </summary>
		private System.Windows.Forms.ListBox _LayerList;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public LayerList()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Write-only, and it appends without clearing, so assigning twice shows the earlier layers
		/// again plus the new ones.
		/// </summary>
		public LayerCollection Layers {
			set {
				foreach (Layer l in value)
				{
					_LayerList.Items.Add (l);
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._LayerList = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// _LayerList
			// 
			this._LayerList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._LayerList.Dock = System.Windows.Forms.DockStyle.Fill;
			this._LayerList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this._LayerList.ItemHeight = 16;
			this._LayerList.Location = new System.Drawing.Point(0, 0);
			this._LayerList.Name = "_LayerList";
			this._LayerList.Size = new System.Drawing.Size(308, 176);
			this._LayerList.TabIndex = 0;
			this._LayerList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LayerList_MouseDown);
			this._LayerList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.LayerList_DrawItem);

            this.BackColor = System.Drawing.SystemColors.Window;

			// 
			// LayerList
			// 
			this.Controls.Add(this._LayerList);
			this.Name = "LayerList";
			this.Size = new System.Drawing.Size(308, 188);
			this.ResumeLayout(false);
		}
		#endregion

		private void LayerList_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// Index is -1 when there is no item to draw, for example when the list is empty, so
			// return before indexing Items.
			if (e.Index < 0)
				return;
			Layer l = (Layer)_LayerList.Items[e.Index];
			if ((e.State & DrawItemState.Selected) != 0) {
				using (Brush b = new SolidBrush(SystemColors.Highlight)) {
					e.Graphics.FillRectangle(b, e.Bounds);
				}
			}  else {
				using (Brush b = new SolidBrush(e.BackColor)) {
					e.Graphics.FillRectangle(b, e.Bounds);
				}
			}
			// The swatch is 12x12 at x=2, inset 2 px from the row top; the icon column starts at
			// x=16 and the text at 32 px past the row's left edge.
			using (Brush b = new SolidBrush(l.Color)) {
				e.Graphics.FillRectangle(b, 2, e.Bounds.Y+2, 12, 12);
			}
			using (Pen p = new Pen(Brushes.Black)) {
				e.Graphics.DrawRectangle(p, 2, e.Bounds.Y+2, 12, 12);
			}
			if (l.Visible) {
				// The icon is loaded from an embedded manifest resource on every draw and disposed
				// straight after.
				using (Icon icon = new Icon(this.GetType(), "ElroBex.ico.layer.ico")) {
					e.Graphics.DrawIcon(icon, 16, e.Bounds.Y);
				}
			} else {
				using (Icon icon = new Icon(this.GetType(), "ElroBex.ico.blue_arrow.ico")) {
					e.Graphics.DrawIcon(icon, 16, e.Bounds.Y);
				}
			}
			Rectangle r = e.Bounds;
			r.X += 32;
			using (Brush b = new SolidBrush(e.ForeColor)) {
				e.Graphics.DrawString(l.Name, e.Font, b, r);
			}
		}

		/// <summary>
		/// The hit columns match DrawItem: x&lt;16 is the swatch and 16&lt;x&lt;32 is the icon.
		/// Clicks at exactly 16, or at 32 and beyond, do nothing.
		/// </summary>
		private void LayerList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) {
				int i = _LayerList.IndexFromPoint (e.X, e.Y);
				if (i >= 0) {
					if (e.X > 16 && e.X < 32) {
						((Layer)_LayerList.Items[i]).Visible = ! ((Layer)_LayerList.Items[i]).Visible;
						// Changing a property of an item does not change the item list, so the
						// control is repainted explicitly to show the new state.
						this.Refresh();
					} else if (e.X < 16) {
						ColorDialog cd = new ColorDialog();
						cd.Color = ((Layer)_LayerList.Items[i]).Color;
						// If the dialog is cancelled, the layer keeps its old colour and nothing
						// is repainted.
						if (cd.ShowDialog(this) == DialogResult.OK) {
							((Layer)_LayerList.Items[i]).Color = cd.Color;
							this.Refresh();
						}
					}
				}
			}
		}
	}
}
