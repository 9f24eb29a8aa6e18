using System;
using ElroBex.CAM;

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
            // The row takes the value the active CAM style stands for (through the styles it
            // inherits from) for the same property.
            XPropertyGridItem pi = CBValueContextMenu.Tag as XPropertyGridItem;
            CAMTemplate active = CAMUtils.ActiveStyleSettings();
            if (pi == null || pi.PropertyDescriptor == null || active == null)
                return;
            System.Reflection.PropertyInfo style = active.GetType().GetProperty(pi.PropertyDescriptor.Name);
            if (style == null)
                return;
            // The style holds the plain setting (a HoldingTabInfo for HoldingTabs); the row gets it
            // as a setting of its own kind.
            ElroBex.Values.ICBValue row = pi.FirstValue as ElroBex.Values.ICBValue;
            object value = style.GetValue(active, null);
            if (row == null || value == null)
                return;
            // Each selected object gets its own copy.
            object[] copies = new object[ElroBexUI.MainUI.ObjectProperties.SelectedObjects.Length];
            for (int i = 0; i < copies.Length; i++)
                copies[i] = row.NewValue(value);
            ElroBexUI.MainUI.ObjectProperties.SetItemValue(pi, copies);
            ElroBexUI.MainUI.ObjectProperties.Refresh();
        }
        #endregion

        #region PostProcessorCollectionContextMenu
        // The collection is ElroBexConfig.Defaults.PostProcessors, shown in the system tree; a
        // post processor's menu works on its collection through its Parent.
        private const string PostProcessorClipboardFormat = "ElroBex.PostProcessor";

        private void mnuPostProcessorsNew_Click(object sender, EventArgs e)
        {
            _NewPostProcessor(_GetOwnerTag<PostProcessorCollection>(sender));
        }

        private void mnuPostProcessorsRefresh_Click(object sender, EventArgs e)
        {
            PostProcessorCollection posts = _GetOwnerTag<PostProcessorCollection>(sender);
            if (posts == null)
                return;
            posts.ScanFolder();
            _ShowPostProcessors(posts);
        }

        private void mnuPostProcessorsSaveAll_Click(object sender, EventArgs e)
        {
            PostProcessorCollection posts = _GetOwnerTag<PostProcessorCollection>(sender);
            if (posts == null)
                return;
            posts.SaveAll();
            _ShowPostProcessors(posts);
        }

        private void mnuPostProcessorsPaste_Click(object sender, EventArgs e)
        {
            _PastePostProcessor(_GetOwnerTag<PostProcessorCollection>(sender));
        }
        #endregion

        #region PostProcessorContextMenu
        private void mnuPostProcessorSetDefault_Click(object sender, EventArgs e)
        {
            PostProcessor pp = _GetOwnerTag<PostProcessor>(sender);
            PostProcessorCollection posts = _PostProcessorsOf(pp);
            if (posts == null)
                return;
            posts.SetDefault(pp);
            _ShowPostProcessors(posts);
        }

        private void mnuPostProcessorNew_Click(object sender, EventArgs e)
        {
            _NewPostProcessor(_PostProcessorsOf(_GetOwnerTag<PostProcessor>(sender)));
        }

        private void mnuPostProcessorSave_Click(object sender, EventArgs e)
        {
            PostProcessor pp = _GetOwnerTag<PostProcessor>(sender);
            if (pp != null && pp.SaveToXml())
                _ShowPostProcessors(_PostProcessorsOf(pp));
        }

        private void mnuPostProcessorReload_Click(object sender, EventArgs e)
        {
            PostProcessor pp = _GetOwnerTag<PostProcessor>(sender);
            if (pp != null && pp.ReadFromXml(true))
                ElroBexUI.MainUI.ObjectProperties.Refresh();
        }

        private void mnuPostProcessorCut_Click(object sender, EventArgs e)
        {
            PostProcessor pp = _GetOwnerTag<PostProcessor>(sender);
            if (pp == null)
                return;
            _CopyPostProcessor(pp);
            _DeletePostProcessor(pp);
        }

        private void mnuPostProcessorCopy_Click(object sender, EventArgs e)
        {
            PostProcessor pp = _GetOwnerTag<PostProcessor>(sender);
            if (pp != null)
                _CopyPostProcessor(pp);
        }

        private void mnuPostProcessorPaste_Click(object sender, EventArgs e)
        {
            _PastePostProcessor(_PostProcessorsOf(_GetOwnerTag<PostProcessor>(sender)));
        }

        private void mnuPostProcessorDelete_Click(object sender, EventArgs e)
        {
            PostProcessor pp = _GetOwnerTag<PostProcessor>(sender);
            if (pp != null)
                _DeletePostProcessor(pp);
        }

        private void mnuPostProcessorRename_Click(object sender, EventArgs e)
        {
            PostProcessor pp = _GetOwnerTag<PostProcessor>(sender);
            if (pp != null)
                ElroBexUI.MainUI.SystemTree.EditNodeName(pp);
        }

        private static PostProcessorCollection _PostProcessorsOf(PostProcessor pp)
        {
            return pp != null ? pp.Parent as PostProcessorCollection : null;
        }

        private static void _ShowPostProcessors(PostProcessorCollection posts)
        {
            if (posts != null)
                ElroBexUI.MainUI.SystemTree.ShowPostProcessors(posts);
        }

        /// <summary>
        /// Adds a post processor with the built-in sections, writes its file and starts editing
        /// its name.
        /// </summary>
        private static void _NewPostProcessor(PostProcessorCollection posts)
        {
            if (posts == null)
                return;
            PostProcessor pp = new PostProcessor();
            posts.AddNew(pp, "PostProcessor");
            pp.SaveToXml();
            _ShowPostProcessors(posts);
            ElroBexUI.MainUI.SystemTree.EditNodeName(pp);
        }

        private static void _CopyPostProcessor(PostProcessor pp)
        {
            System.IO.StringWriter text = new System.IO.StringWriter();
            new System.Xml.Serialization.XmlSerializer(typeof(PostProcessor)).Serialize(text, pp);
            System.Windows.Forms.Clipboard.SetData(PostProcessorClipboardFormat, text.ToString());
        }

        /// <summary>
        /// Adds the post processor on the clipboard under a name no other has, and writes its
        /// file.
        /// </summary>
        private static void _PastePostProcessor(PostProcessorCollection posts)
        {
            string text = System.Windows.Forms.Clipboard.GetData(PostProcessorClipboardFormat) as string;
            if (posts == null || string.IsNullOrEmpty(text))
                return;
            PostProcessor pp = (PostProcessor)new System.Xml.Serialization.XmlSerializer(typeof(PostProcessor)).Deserialize(new System.IO.StringReader(text));
            posts.AddNew(pp, pp.Name ?? "PostProcessor");
            pp.SaveToXml();
            _ShowPostProcessors(posts);
        }

        /// <summary>
        /// Removes the post processor and its file.
        /// </summary>
        private static void _DeletePostProcessor(PostProcessor pp)
        {
            PostProcessorCollection posts = _PostProcessorsOf(pp);
            if (posts == null)
                return;
            posts.Remove(pp);
            try
            {
                if (pp.FileName != null && System.IO.File.Exists(pp.FileName))
                    System.IO.File.Delete(pp.FileName);
            }
            catch (Exception ex)
            {
                ThisApplication.HandleException(ex);
            }
            _ShowPostProcessors(posts);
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
