/*
 * Lets the user pick one point list while the current selection is set aside. The constructor
 * saves the view's selected entities and the property grid's selected objects, then clears the
 * selection. Both are put back whether the mode ends with OK or cancel. Left clicks pass through
 * to normal selection. On mouse up, the last selected entity becomes ReturnValue if it is a
 * PointList; otherwise the selection is cleared and picking continues.
 */
using ElroBex.CAD;
using ElroBex.UI;
using ElroBex.Geom;
using ElroBex.Util;
using System.Windows.Forms;

namespace SelectionEditing
{
    /// <summary>
    /// Mode that allows the user to pick a point list in the drawing,
    /// restoring the previous selection when finished
    /// </summary>
    class SelectionPreservingEditMode : EditMode
    {
        private ICADView ActiveView;
        private Entity[] OldEntities;
        private object[] oldObjects;

        public SelectionPreservingEditMode(ICADView view) : base(view)
        {
            Prompt = TextTranslation.Resource("FormProps.SelectObjects");
            ActiveView = view;
            if (view.Selection == null)
                OldEntities = null;
            else
                OldEntities = view.Selection.ToEntityArray();
            oldObjects = ElroBex.UI.ElroBexUI.MainUI.ObjectProperties.SelectedObjects;
            view.Selection?.Clear();
        }

        public override bool OnMouseDown(
            object sender,
            MouseEventArgs e)
        {
            // Returning false lets the view treat a left click as ordinary selection. Buttons
            // other than left and middle are consumed and do nothing.
            if (e.Button == MouseButtons.Left)
                return false;
            else if (e.Button == MouseButtons.Middle)
            {
                ReturnOK();
                return true;
            }
            else
                return true;
        }

        public override bool OnMouseUp(object sender, MouseEventArgs e)
        {
            // Only the most recently selected entity is checked. A middle click with no pick ends
            // the mode without this method setting ReturnValue.
            if (ActiveView.Selection != null
                && ActiveView.Selection.Count > 0)
            {
                if (ActiveView.Selection[
                    ActiveView.Selection.Count - 1] is PointList)
                {
                    this.ReturnValue = ActiveView.Selection[
                        ActiveView.Selection.Count - 1];
                    ReturnOK();
                }
                else
                    ActiveView.Selection.Clear();
            }
            return base.OnMouseUp(sender, e);
        }

        protected void RestoreSelection()
        {
            // Refresh is suspended so the view is not refreshed between clearing and reselecting.
            ActiveView.SuspendRefresh();
            ActiveView.ClearSelections();
            ActiveView.Select(OldEntities);
            ElroBexUI.MainUI.ObjectProperties.SelectedObjects = oldObjects;
            ActiveView.ResumeRefresh();
        }

        /// <summary>
        /// Called when OK is pressed
        /// </summary>
        public override void ReturnOK()
        {
            RestoreSelection();
            base.ReturnOK();
        }

        /// <summary>
        /// Called when canceled, eg escape key is pressed
        /// or the cancel option is clicked
        /// </summary>
        public override void ReturnCancel()
        {
            RestoreSelection();
            base.ReturnCancel();
        }
    }
}
