/*
 * Two image-only toolbars. The view strip's two buttons each flip a global display default, axis
 * or grid, in ElroBexConfig.Defaults, then re-sync the check marks in the main and view context
 * menus and redraw the active view. The CAM strip holds no state, and each of its buttons hands
 * off to an insert method on ElroBexUI.MainUI. Tooltip text comes from translated resources, and
 * icons treat magenta as transparent.
 */
using System;
using ElroBex.UI;
using System.Drawing;
using System.Windows.Forms;
using ElroBex.CAD;
using ElroBex.Util;

namespace ElroBex.CAD
{
	public class ViewToolStrip : ToolStrip
	{
		public ViewToolStrip ()
			: base ()
		{
			ToolStripItem item;
			// Passing null text with an image and a handler makes an icon-only button whose click
			// runs the handler, so the tooltip is the only visible label.
			item = this.Items.Add (null,
			                       Properties.Resources.axis,
			                       Axis_Click);
			item.ToolTipText = TextTranslation.Resource ("Show_hide_axis");
			// Magenta pixels in the resource bitmap are drawn as transparent.
			item.ImageTransparentColor = Color.Magenta;

			item = this.Items.Add (null,
			                       Properties.Resources.grid,
			                       Grid_Click);
			item.ToolTipText = TextTranslation.Resource ("Show_hide_grid");
			item.ImageTransparentColor = Color.Magenta;
		}


		private void Axis_Click (object sender, EventArgs e)
		{
			// The flag lives in shared defaults, so menus showing it must be refreshed below to
			// keep their check marks in step with this toggle.
			ElroBexConfig.Defaults.ViewAxis = !ElroBexConfig.Defaults.ViewAxis;
			if (ElroBexUI.MainUI != null) {
				ElroBexUI.MainUI.Menus.RefreshCheckedMenus ();
				ElroBexUI.MainUI.ViewContextMenus.RefreshCheckedMenus ();
			}
			// Redrawing makes the axis appear or vanish at once, not on the next repaint.
			ElroBexUI.MainUI.ActiveView.RefreshView ();
		}

		private void Grid_Click (object sender, EventArgs e)
		{
			// Same pattern as Axis_Click, applied to the grid flag.
			ElroBexConfig.Defaults.ShowGrid = !ElroBexConfig.Defaults.ShowGrid;
			if (ElroBexUI.MainUI != null) {
				ElroBexUI.MainUI.Menus.RefreshCheckedMenus ();
				ElroBexUI.MainUI.ViewContextMenus.RefreshCheckedMenus ();
			}
			ElroBexUI.MainUI.ActiveView.RefreshView ();
		}

	}

	public class CAMToolStrip : ToolStrip
	{
		public CAMToolStrip ()
			: base ()
		{
			ToolStripItem item;
			// Buttons appear left to right in the order they are added here.
			item = this.Items.Add (null,
			                       CAD.Properties.Resources.cam_profile,
			                       Profile_Click);
			item.ToolTipText = TextTranslation.Resource ("Profile");
			item.ImageTransparentColor = Color.Magenta;

			item = this.Items.Add (null,
			                       CAD.Properties.Resources.cam_pocket,
			                       Pocket_Click);
			item.ToolTipText = TextTranslation.Resource ("Pocket");
			item.ImageTransparentColor = Color.Magenta;

			item = this.Items.Add (null,
			                       CAD.Properties.Resources.cam_engrave,
			                       Engrave_Click);
			item.ToolTipText = TextTranslation.Resource ("Engrave");
			item.ImageTransparentColor = Color.Magenta;

			item = this.Items.Add (null,
			                       CAD.Properties.Resources.cam_3dsurface,
			                       Surface3D_Click);
			item.ToolTipText = TextTranslation.Resource ("_3D_Profile");
			item.ImageTransparentColor = Color.Magenta;

			item = this.Items.Add (null,
			                       CAD.Properties.Resources.cam_drill,
			                       Drill_Click);
			item.ToolTipText = TextTranslation.Resource ("Drill");
			item.ImageTransparentColor = Color.Magenta;

      item = this.Items.Add (null,
                             CAD.Properties.Resources.cam_ncfile,
                             GCode_Click);
      item.ToolTipText = TextTranslation.Resource ("Import_gcode");
      item.ImageTransparentColor = Color.Magenta;

    }

        /// <summary>
        /// Each CAM handler only forwards to the main UI, which carries out the insertion.
        /// </summary>
        private void Profile_Click (object sender, EventArgs e)
		{
			ElroBexUI.MainUI.InsertCAM_25DProfile ();
		}

		private void Pocket_Click (object sender, EventArgs e)
		{
			ElroBexUI.MainUI.InsertCAM_Pocket ();
		}

		private void Drill_Click (object sender, EventArgs e)
		{
			ElroBexUI.MainUI.InsertCAM_Drill ();
		}

		private void Engrave_Click (object sender, EventArgs e)
		{
			ElroBexUI.MainUI.InsertCAM_Engrave ();
		}

		private void Surface3D_Click (object sender, EventArgs e)
		{
			ElroBexUI.MainUI.InsertCAM_3DSurface ();
		}

    private void GCode_Click (object sender, EventArgs e)
    {
      ElroBexUI.MainUI.InsertCAM_NCFile ();
    }

  }
}
