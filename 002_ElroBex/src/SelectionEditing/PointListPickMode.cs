/*
 * An edit mode for picking a point list in a CAD view. It saves and clears the current selection
 * and property-grid objects, ends once the last selected item is a PointList, and restores the
 * saved state whether it ends with OK or Cancel.
 */
namespace SelectionEditing
{
    class PointListPickMode : ElroBex.CAD.EditMode
    {
        private object[] savedSelection;
        private object[] savedPropertyObjects;
        private ElroBex.UI.ICADView view;

        public PointListPickMode(ElroBex.UI.ICADView cadView) : base(cadView)
        {
            this.Prompt = ElroBex.Util.TextTranslation.Resource (wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (17178));
            view = cadView;
            
            if (cadView.Selection == null) {
                savedSelection = null;
            } else {
                // ToArray takes a snapshot, so clearing the live selection below does not lose
                // what RestoreSelection puts back.
                savedSelection = cadView.Selection.ToArray ();
            }
            
            savedPropertyObjects = ElroBex.UI.ElroBexUI.MainUI.ObjectProperties.SelectedObjects;
            if (cadView.Selection != null) {
                cadView.Selection.Clear ();
            }
        }
        
        public override bool OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A left press returns false, while every other button returns true. A middle click
            // also finishes with ReturnOK, and ReturnValue is left unset unless a point list was
            // picked.
            if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                return false;
            } else {
                if (e.Button == System.Windows.Forms.MouseButtons.Middle) {
                    ReturnOK ();
                    return true;
                }
                return true;
            }
        }
        
        public override bool OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((view.Selection != null) && (view.Selection.Count > 0)) {
                // Only the most recently selected item is checked; anything else clears the whole
                // selection so picking can continue.
                if (view.Selection[view.Selection.Count - 1] is ElroBex.CAD.PointList) {
                    ReturnValue = view.Selection[view.Selection.Count - 1];
                    ReturnOK ();
                    return base.OnMouseUp(sender, e);
                } else {
                    view.Selection.Clear ();
                }
            }
            return base.OnMouseUp(sender, e);
        }
        
        protected void RestoreSelection()
        {
            // The clear and the reselect are grouped between SuspendRefresh and ResumeRefresh.
            view.SuspendRefresh ();
            view.ClearSelections ();
            view.Select (savedSelection);
            ElroBex.UI.ElroBexUI.MainUI.ObjectProperties.SelectedObjects = savedPropertyObjects;
            view.ResumeRefresh ();
        }
        
        public override void ReturnOK()
        {
            RestoreSelection ();
            base.ReturnOK();
        }
        
        public override void ReturnCancel()
        {
            RestoreSelection ();
            base.ReturnCancel();
        }
    }
}
