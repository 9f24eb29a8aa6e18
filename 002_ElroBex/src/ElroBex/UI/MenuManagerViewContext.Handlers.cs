using System;

namespace ElroBex.UI
{
    /// <summary>
    /// Handlers the designer file wires that no other part of the class defines.
    /// </summary>
    partial class MenuManagerViewContext
    {
        #region ViewContextMenu > View
        private void mnuViewReset_Click(object sender, EventArgs e)
        {
            _view.ResetTranslations();
        }

        private void mnuZoomToFit_Click(object sender, EventArgs e)
        {
            _view.ZoomToFit();
        }

        private void mnuZoomActualSize_Click(object sender, EventArgs e)
        {
            _view.ZoomActualSize();
        }

        private void mnuShowToolpaths_CheckedChanged(object sender, EventArgs e)
        {
            if (ElroBexUI.MainUI == null)
            {
                return;
            }

            this._view.CADFile.ShowToolpaths = this.mnuShowToolpaths.Checked;
            this._view.RefreshView();
            ElroBexUI.MainUI.Menus.RefreshCheckedMenus();
        }
        #endregion

        #region CBValueContextMenu
        private void mnuCBValue_InheritedStyle_Click(object sender, EventArgs e)
        {
            // The row takes the value the active CAM style holds for the same property.
            XPropertyGridItem pi = CBValueContextMenu.Tag as XPropertyGridItem;
            if (pi == null || pi.PropertyDescriptor == null || ElroBexUI.ActiveCAMTemplate == null)
                return;
            System.Reflection.PropertyInfo style = ElroBexUI.ActiveCAMTemplate.GetType().GetProperty(pi.PropertyDescriptor.Name);
            if (style == null)
                return;
            ElroBex.Values.ICBValue value = style.GetValue(ElroBexUI.ActiveCAMTemplate, null) as ElroBex.Values.ICBValue;
            if (value == null)
                return;
            // Each selected object gets its own copy.
            object[] copies = new object[ElroBexUI.MainUI.ObjectProperties.SelectedObjects.Length];
            for (int i = 0; i < copies.Length; i++)
                copies[i] = value.Clone();
            ElroBexUI.MainUI.ObjectProperties.SetItemValue(pi, copies);
            ElroBexUI.MainUI.ObjectProperties.Refresh();
        }
        #endregion

        #region PostProcessorCollectionContextMenu
        private void mnuPostProcessorsNew_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void mnuPostProcessorsRefresh_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void mnuPostProcessorsSaveAll_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void mnuPostProcessorsPaste_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region PostProcessorContextMenu
        private void mnuPostProcessorSetDefault_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void mnuPostProcessorNew_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void mnuPostProcessorSave_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void mnuPostProcessorReload_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void mnuPostProcessorCut_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void mnuPostProcessorCopy_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void mnuPostProcessorPaste_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void mnuPostProcessorDelete_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        private void mnuPostProcessorRename_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region PrintViewContextMenu
        // The menu's Tag is the PrintFile of the open print preview (PrintFile.ShowPrintPreview).
        private void mnuPrintViewOptions_Click(object sender, EventArgs e)
        {
            ElroBex.CAD.Print.PrintFile pf = PrintViewContextMenu.Tag as ElroBex.CAD.Print.PrintFile;
            if (pf == null)
            {
                return;
            }
            using (System.Windows.Forms.Form dlg = new System.Windows.Forms.Form())
            {
                System.Windows.Forms.PropertyGrid grid = new System.Windows.Forms.PropertyGrid();
                grid.Dock = System.Windows.Forms.DockStyle.Fill;
                grid.ToolbarVisible = false;
                grid.SelectedObject = pf;
                dlg.Text = mnuPrintViewOptions.Text;
                dlg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                dlg.Size = new System.Drawing.Size(360, 260);
                dlg.Controls.Add(grid);
                dlg.ShowDialog();
            }
        }

        private void mnuPrintView_Scale1to1_Click(object sender, EventArgs e)
        {
            ElroBex.CAD.Print.PrintFile pf = PrintViewContextMenu.Tag as ElroBex.CAD.Print.PrintFile;
            if (pf != null)
            {
                pf.ScaleActualSize();
            }
        }

        private void mnuPrintView_ScaleToFit_Click(object sender, EventArgs e)
        {
            ElroBex.CAD.Print.PrintFile pf = PrintViewContextMenu.Tag as ElroBex.CAD.Print.PrintFile;
            if (pf != null)
            {
                pf.ScaleToFit();
            }
        }

        private void mnuPrintView_ScaleFromView_Click(object sender, EventArgs e)
        {
            ElroBex.CAD.Print.PrintFile pf = PrintViewContextMenu.Tag as ElroBex.CAD.Print.PrintFile;
            if (pf != null)
            {
                CADView view = ElroBexUI.MainUI.ActiveView;
                System.Drawing.Size size = view.ClientSize;
                pf.ScaleFromView(view.ScreenToDrawing(new System.Drawing.PointF(0, 0)), view.ScreenToDrawing(new System.Drawing.PointF(size.Width, size.Height)));
            }
        }

        private void mnuPrintView_ScaleCustom_Click(object sender, EventArgs e)
        {
            ElroBex.CAD.Print.PrintFile pf = PrintViewContextMenu.Tag as ElroBex.CAD.Print.PrintFile;
            if (pf == null)
            {
                return;
            }
            object value = ThisApplication.PromptForValue("Scale", "Millimetres of paper per drawing unit.", typeof(double));
            if (value != null)
            {
                pf.ScaleCustom(Convert.ToDouble(value));
            }
        }
        #endregion
    }
}
