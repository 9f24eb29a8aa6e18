/*
 * Routes context-menu clicks on holding tabs, CAM parts, machining operations, material libraries
 * and tool libraries to the main window, the active view, the undo buffer and the CAM utility
 * routines. Each handler finds its target in one of three places: the clicked menu item via
 * _GetOwnerTag, the file tree's current multi-selection (SelectedParts or SelectedMOPs), or the
 * property grid's selected object for holding-tab commands. Document edits open an undo point,
 * register the fields about to change, then mutate and refresh the view, tree or property grid.
 * Selecting drawing objects for an operation spans two calls: the menu handler stores the
 * operation in _context_mop and installs a selection edit mode, and that mode's OK event writes
 * the chosen entity IDs back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElroBex.Geom;
using ElroBex.CAD;
using ElroBex.CAM;
using ElroBex.Values;
using ElroBex.Library;
using ElroBex.Util;
using ElroBex.UI;

namespace ElroBex.UI
{
    public partial class MenuManagerViewContext : System.Windows.Forms.Form
    {

        #region Toolstrip Code

        #region Entity Related Context Menu Items Click Handlers

        /// <summary>
        /// Every handler here carries NoInlining, so the JIT keeps each one as its own method. This
        /// one deletes the single holding tab under the point where the context menu was opened
        /// and, if needed, switches the profile's tab method to Manual so automatic recalculation
        /// does not bring the tab back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuHoldingTabsRemove_Click(object sender, System.EventArgs e)
        {

            // Ignored while another edit mode is running in the view, so the tab list is not
            // changed under an interactive command.
            if (_view.CurrentEditMode != null)
                return;


            // Works only on a profile operation shown in the property grid; any other selected
            // object, or none, leaves the handler with no effect.
            if (!(ElroBexUI.MainUI.ObjectProperties.SelectedObject is MOPProfile))
                return;

            MOPProfile mopProfile = (MOPProfile)ElroBexUI.MainUI.ObjectProperties.SelectedObject;
            // Evaluates the combined value first so that Cached holds the effective tab settings
            // before they are read below.
            mopProfile.EvaluateCBValue("HoldingTabs");

            // Leaving here when Cached is null also guarantees that the Cached read in the
            // IsDefault branch further down is never null.
            if (mopProfile.HoldingTabs.Cached == null)
                return;

            // With no tabs there is nothing to hit-test, so the menu point is not even converted.
            if (mopProfile.Tabs == null || mopProfile.Tabs.Count == 0)
                return;

            // The hit test uses the point stored when the context menu opened, not the current
            // mouse position, which may have moved onto the menu.
            PointF p = new PointF(
                _view.ContextMenuPoint.X,
                _view.ContextMenuPoint.Y);

            HoldingTab ht = mopProfile.ScreenPointInHoldingTab(
                _view,
                new Point2F(p.X, p.Y));

            // A miss (null) changes nothing and records no undo point.
            if (ht != null)
            {
                // The undo point and both registered fields are recorded before the list and
                // settings change, so one undo restores the tab list and the tab settings
                // together.
                ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(TextTranslation.Resource("Remove_Holding_Tab"));
                ElroBexUI.MainUI.UndoBuffer.Add(mopProfile, "_Tabs");
                ElroBexUI.MainUI.UndoBuffer.Add(mopProfile, "_HoldingTabs");

                // The tab is taken out of the live list first; every path below keeps this
                // removal.
                mopProfile.Tabs.Remove(ht);
                HoldingTabInfo hti = mopProfile.HoldingTabs.Value;
                // When the profile uses its default settings, Value is not its own data, so the
                // effective settings are read from Cached instead.
                if(mopProfile.HoldingTabs.IsDefault)
                {
                    hti = mopProfile.HoldingTabs.Cached;
                    // If the default method is already Manual, the removal alone is enough: no own
                    // settings are created and only the view is redrawn, leaving the property grid
                    // as it was.
                    if(hti.TabMethod == TabMethodOption.Manual)
                    {
                        _view.RefreshView();
                        return;
                    }
                    // Copy the cached settings so that switching to Manual below does not change
                    // the shared default object.
                    hti = new HoldingTabInfo(hti);
                }

                // Covers a non-default profile whose Value is null; a fresh settings object is
                // used instead.
                if (hti == null)
                    hti = new HoldingTabInfo();
                // Forcing Manual keeps the remaining hand-edited tab list; wrapping it in a new
                // CBValue makes the profile hold its own value instead of the default.
                hti.TabMethod = TabMethodOption.Manual;
                mopProfile.HoldingTabs = new CBValue<HoldingTabInfo>(hti);       
                _view.RefreshView();
                // The property grid is refreshed so the changed tab method appears there.
                ElroBexUI.MainUI.ObjectProperties.Refresh();
            }            
        }

        /// <summary>
        /// Recalculates holding tabs automatically for the profile operation selected in the
        /// property grid, keeping an Inner or Outer automatic variant if one is already set and
        /// otherwise switching to plain Automatic.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuHoldingTabsAutoCalc_Click(object sender, System.EventArgs e)
        {

            // Ignored while another edit mode is active, as in the remove handler.
            if (_view.CurrentEditMode != null)
                return;

            if (!(ElroBexUI.MainUI.ObjectProperties.SelectedObject is MOPProfile))
                return;

            MOPProfile mop = (MOPProfile)ElroBexUI.MainUI.ObjectProperties.SelectedObject;

            // Makes Cached reflect the effective settings before the IsDefault branch reads it.
            mop.EvaluateCBValue("HoldingTabs");

            // Despite its name, this flag stays true unless the profile uses default settings
            // whose cached method is already one of the three automatic kinds; while true, the
            // handler records undo and gives the profile its own settings.
            bool bAutoMethodAlreadySelected = true;
            HoldingTabInfo hti = mop.HoldingTabs.Value;
            // Default settings must not be changed in place, so the cached object is either used
            // as it is (already automatic) or copied.
            if (mop.HoldingTabs.IsDefault)
            {
                // we cannot change the cached object
                hti = mop.HoldingTabs.Cached;
                // Example: default cached method AutomaticOuter → flag false, hti is the cached
                // object, no undo point and no new CBValue; default cached method Manual → hti
                // becomes a copy and the flag stays true.
                if (hti != null &&
                    (hti.TabMethod == TabMethodOption.Automatic ||
                    hti.TabMethod == TabMethodOption.AutomaticInner ||
                    hti.TabMethod == TabMethodOption.AutomaticOuter))
                    bAutoMethodAlreadySelected = false;
                else
                    hti = new HoldingTabInfo(hti);
            }

            // Reached when Value is null on a non-default profile, or when the cached value was
            // null and was copied; either way a new settings object is used.
            if (hti == null)
                hti = new HoldingTabInfo();

            // Only this path records an undo point and the tab and settings fields, before they
            // change.
            if (bAutoMethodAlreadySelected)
            {
                ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(TextTranslation.Resource("Autocalc_Holding_Tabs"));
                ElroBexUI.MainUI.UndoBuffer.Add(mop, "_Tabs");
                ElroBexUI.MainUI.UndoBuffer.Add(mop, "_HoldingTabs");

                // Inner and Outer are kept as they are; any other method, such as Manual, becomes
                // Automatic.
                if (hti.TabMethod == TabMethodOption.AutomaticInner)
                    hti.TabMethod = TabMethodOption.AutomaticInner;
                else if (hti.TabMethod == TabMethodOption.AutomaticOuter)
                    hti.TabMethod = TabMethodOption.AutomaticOuter;
                else
                    hti.TabMethod = TabMethodOption.Automatic;
                // Assigning a new CBValue makes the profile hold this object as its own,
                // non-default value.
                mop.HoldingTabs = new CBValue<HoldingTabInfo>(hti);
            }
            // The tabs are recalculated on every path, including when the method was already
            // automatic and no undo point was taken.
            hti.AutoCalcTabs(mop);
            _view.RefreshView();
            ElroBexUI.MainUI.ObjectProperties.Refresh();
                        
        }

        /// <summary>
        /// Builds toolpaths for the whole active view, with no part or operation filter, unlike the
        /// part and operation versions below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMachiningGenerateToolpaths_Click(object sender, System.EventArgs e )
        {
            // The active view, not the menu item, decides which document is processed.
            CAMUtils.GenerateToolpaths(ElroBexUI.MainUI.ActiveView);
        }

        /// <summary>
        /// G-code for the whole active view, with no part or operation filter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMachiningProduceGCode_Click(object sender, System.EventArgs e )
        {
            CAMUtils.GenerateGCodeOutput(ElroBexUI.MainUI.ActiveView);
        }

        /// <summary>
        /// The owner tag is passed straight on without a null check; any handling of a null value
        /// is left to SetMachiningOrigin.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMachiningOrigin_Click(object sender, System.EventArgs e )
        {
            CAMUtils.SetMachiningOrigin(_GetOwnerTag<MachiningOptions>(sender));
        }

        /// <summary>
        /// Converts toolpaths of the whole active view into drawing geometry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMachiningToolpathsToGeometry_Click(object sender, System.EventArgs e )
        {
            CAMUtils.ToolpathsToGeometry(ElroBexUI.MainUI.ActiveView);
        }

        /// <summary>
        /// Opens the G-code output folder of the machining options taken from the clicked item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMachiningBrowseGcode_Click(object sender, System.EventArgs e )
        {
            CAMUtils.BrowseGCodeFolder(_GetOwnerTag<MachiningOptions>(sender));
        }

        /// <summary>
        /// Passes the clicked item's machining options to the G-code editor routine, without a null
        /// check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMachiningEditGcode_Click(object sender, System.EventArgs e )
        {
            CAMUtils.EditGCode(_GetOwnerTag<MachiningOptions>(sender));
        }

        /// <summary>
        /// Adds a new part to the document in the active view.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMachiningNewPart_Click(object sender, System.EventArgs e )
        {
            CAMUtils.CreatePart(ElroBexUI.MainUI.ActiveView);
        }

        /// <summary>
        /// Works on every part selected in the file tree, not only the one that was right-clicked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuPartGenerateToolpaths_Click(object sender, System.EventArgs e)
        {

            // An empty or missing selection does nothing, so GenerateToolpaths never receives an
            // empty list.
            if (ElroBexUI.MainUI.CADFileTree.SelectedParts == null || ElroBexUI.MainUI.CADFileTree.SelectedParts.Count == 0)
                return;

            CAMUtils.GenerateToolpaths(ElroBexUI.MainUI.ActiveView, ElroBexUI.MainUI.CADFileTree.SelectedParts);
        }

        /// <summary>
        /// Produces G-code limited to one part; the operation argument is null, the reverse of the
        /// operation handler further down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuPartProduceGCode_Click(object sender, System.EventArgs e)
        {
            CAMPart part = _GetOwnerTag<CAMPart>(sender);
            if (part != null)
                CAMUtils.GenerateGCodeOutput(ElroBexUI.MainUI.ActiveView, part, null);
        }

        /// <summary>
        /// Exports one part's toolpaths to DXF; a menu item without a part tag does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuPartExportToolpathsToDXF_Click(object sender, System.EventArgs e)
        {
            CAMPart part = _GetOwnerTag<CAMPart>(sender);
            if (part != null)
                CAMUtils.ExportToolpathsToDXF(ElroBexUI.MainUI.ActiveView, part);
        }

        /// <summary>
        /// Same origin routine as the machining-options version, here given a part; no null check
        /// here either.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuPartMachiningOrigin_Click(object sender, System.EventArgs e)
        {
            CAMUtils.SetMachiningOrigin(_GetOwnerTag<CAMPart>(sender));
        }

        /// <summary>
        /// Converts only this part's toolpaths to geometry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuPartToolpathsToGeometry_Click(object sender, System.EventArgs e)
        {
            CAMPart part = _GetOwnerTag<CAMPart>(sender);
            if (part != null)
                CAMUtils.ToolpathsToGeometry(ElroBexUI.MainUI.ActiveView, part);
        }

        /// <summary>
        /// Passes the clicked part to NestToPointList in the active view.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuPartNextToPointList_Click(object sender, System.EventArgs e)
        {
            CAMPart part = _GetOwnerTag<CAMPart>(sender);
            if (part != null)
                CAMUtils.NestToPointList(ElroBexUI.MainUI.ActiveView, part);
        }

        /// <summary>
        /// Cut, copy and paste ignore the clicked item and run the main window's shared edit
        /// commands.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuPartCut_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditCut();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuPartCopy_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditCopy();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuPartPaste_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }

        /// <summary>
        /// Starts in-place renaming of the clicked part's node in the file tree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuPartRename_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.CADFileTree.EditNodeName(_GetOwnerTag<CAMPart>(sender));
        }

        /// <summary>
        /// Deletes only the part on the clicked item, not the whole tree selection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuPartDeletePart_Click(object sender, System.EventArgs e)
        {
            CAMPart part = _GetOwnerTag<CAMPart>(sender);
            if (part != null)
                CAMUtils.DeletePart(ElroBexUI.MainUI.ActiveView, part);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuPartNewMOP_Click(object sender, System.EventArgs e)
        {
            throw new Exception("not implimented");
        }

        /// <summary>
        /// Makes the clicked part the active part of the file it belongs to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuPartSetActive_Click(object sender, System.EventArgs e)
        {
            CAMPart part = _GetOwnerTag<CAMPart>(sender);
            if (part != null)
            {
                // The ActivePart property is registered before it is assigned, so undo restores
                // the earlier active part.
                ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(TextTranslation.Resource("Set_Active_Part"));
                ElroBexUI.MainUI.UndoBuffer.Add(part.CADFile, "ActivePart", true);
                part.CADFile.ActivePart = part;
                // The tree is redrawn so the change of active part shows.
                ElroBexUI.MainUI.CADFileTree.RefreshTree();
            }
        }

        /// <summary>
        /// Switches the clicked part between enabled and disabled through the drawing tree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuPartEnableDisable_Click(object sender, System.EventArgs e)
        {
            CAMPart part = _GetOwnerTag<CAMPart>(sender);
            if (part != null)
            {
                ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(TextTranslation.Resource("Toggle_Part_State"));
                // Layout of this form is held back while the tree node changes and resumed
                // straight after.
                this.SuspendLayout();
                ElroBexUI.MainUI.ActiveView.DrawingTree.TogglePartState(part);
                this.ResumeLayout();
                // The file is marked modified, then the property grid and view are refreshed to
                // show the new state.
                ElroBexUI.MainUI.ActiveView.CADFile.OnModified();
                ElroBexUI.MainUI.ObjectProperties.Refresh();
                ElroBexUI.MainUI.ActiveView.RefreshView();
            }
        }


        /// <summary>
        /// Generates toolpaths for all operations selected in the file tree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMOPGenerateToolpaths_Click(object sender, System.EventArgs e)
        {

            // An empty or missing selection does nothing.
            if (ElroBexUI.MainUI.CADFileTree.SelectedMOPs == null || ElroBexUI.MainUI.CADFileTree.SelectedMOPs.Count == 0)
                return;

            CAMUtils.GenerateToolpaths(ElroBexUI.MainUI.ActiveView, ElroBexUI.MainUI.CADFileTree.SelectedMOPs);
        }


        /// <summary>
        /// Produces G-code for one operation: the part argument is null and the operation is given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMOPProduceGcode_Click(object sender, System.EventArgs e)
        {
            MachineOp mop = _GetOwnerTag<MachineOp>(sender);
            if(mop != null)
                CAMUtils.GenerateGCodeOutput(ElroBexUI.MainUI.ActiveView, null, mop);
        }

        /// <summary>
        /// First half of selecting drawing objects for an operation: the operation is stored and an
        /// entity-selection mode is started, and SelectMOPObjects_OnReturnOK finishes the job.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMOPSelectDrawingObjects_Click(object sender, System.EventArgs e)
        {
            MOPFromGeometry mop = _GetOwnerTag<MOPFromGeometry>(sender);
            if (mop != null)
            {
                // The operation must be stored before the edit mode starts, because the OK
                // callback reads it from this field and not from its own arguments.
                _context_mop = mop;

                // A new edit mode is created on each click, so the handler below is attached once
                // per mode object.
                EditMode em = new EntitySelectEditMode(ElroBexUI.MainUI.ActiveView);
                em.DefaultValue = null;
                em.OnReturnOK += SelectMOPObjects_OnReturnOK;
                ElroBexUI.MainUI.ActiveView.SetEditMode(em);
                // The edit mode is installed and redrawn at once so selection can begin.
                ElroBexUI.MainUI.ActiveView.RepaintEditMode();
            }

        }

        /// <summary>
        /// Second half of object selection: when the selection mode ends with OK, the IDs of the
        /// entities now selected in the view replace the stored operation's geometry list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SelectMOPObjects_OnReturnOK(object sender, System.EventArgs e)
        {
            try
            {
                // No stored operation means no menu click started this mode, so nothing is
                // written.
                if (_context_mop == null)
                    return;

                // PrimitiveIds is registered before it is replaced, so undo restores the earlier
                // geometry list.
                ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(TextTranslation.Resource("Select_MOP_Entities"));
                ElroBexUI.MainUI.UndoBuffer.Add(_context_mop, "PrimitiveIds");
                // IDs follow the order of the view's selection; an empty selection yields an empty
                // array, which clears the list.
                List<int> ids = new List<int>();
                foreach (Entity ge in ElroBexUI.MainUI.ActiveView.Selection)
                    ids.Add(ge.ID);
                _context_mop.PrimitiveIds = ids.ToArray();
            }
            catch (Exception ex)
            {
                // Any failure while reading the selection or writing the IDs goes to the
                // application's common exception handler instead of escaping the event.
                ThisApplication.HandleException(ex);
            }
        }

        /// <summary>
        /// Passes the clicked operation to the start-point routine, without a null check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMOPSetStartPoint_Click(object sender, System.EventArgs e)
        {
            CAMUtils.SetStartPoint(_GetOwnerTag<MachineOp>(sender));
        }

        /// <summary>
        /// Converts only this operation's toolpaths to geometry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMOPToolpathsToGeometry_Click(object sender, System.EventArgs e)
        {
            MachineOp mop = _GetOwnerTag<MachineOp>(sender);
            if (mop != null)
                CAMUtils.ToolpathsToGeometry(ElroBexUI.MainUI.ActiveView, mop);
        }


        /// <summary>
        /// Opens the speeds-and-feeds calculator for the clicked operation in the active view.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMOPSpeedsAndFeedsCalc_Click(object sender, System.EventArgs e)
        {
            MachineOp mop = _GetOwnerTag<MachineOp>(sender);
            if (mop != null)
                CAMUtils.SpeedsAndFeedsCalculator(
                    ElroBexUI.MainUI.ActiveView,
                    mop);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMOPNewMOP_Click(object sender, System.EventArgs e)
        {
            throw new Exception("not implimented");
        }

        /// <summary>
        /// Switches the enabled state of every operation selected in the tree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMOPEnableDisable_Click(object sender, System.EventArgs e)
        {

            if (ElroBexUI.MainUI.CADFileTree.SelectedMOPs == null || ElroBexUI.MainUI.CADFileTree.SelectedMOPs.Count == 0)
                return;

            // Each operation is flipped on its own, so a mixed selection stays mixed: enabled A
            // and disabled B become disabled A and enabled B.
            foreach (MachineOp mop in ElroBexUI.MainUI.CADFileTree.SelectedMOPs)
            {
                mop.Enabled = !mop.Enabled;
                // The node's icon is updated for each operation to match its new state.
                ElroBexUI.MainUI.ActiveView.DrawingTree.UpdateBitmap(mop);
            }

            // The file is marked modified once, after all operations have been switched, and the
            // view is redrawn once.
            ElroBexUI.MainUI.ActiveView.CADFile.OnModified();
            ElroBexUI.MainUI.ActiveView.RefreshView();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMOPCut_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditCut();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMOPCopy_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditCopy();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMOPPaste_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }

        /// <summary>
        /// Runs the main window's paste-format command for the clicked operation item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMOPPasteFormat_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditPasteFormat();
        }

        /// <summary>
        /// Returns all selected operations, not just the clicked one, to their default settings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMOPResetToDefaults_Click(object sender, System.EventArgs e)
        {

            if (ElroBexUI.MainUI.CADFileTree.SelectedMOPs == null || ElroBexUI.MainUI.CADFileTree.SelectedMOPs.Count == 0)
                return;

            ElroBexUI.MainUI.ResetToDefaults(ElroBexUI.MainUI.CADFileTree.SelectedMOPs);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMOPRename_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.CADFileTree.EditNodeName(_GetOwnerTag<MachineOp>(sender));
        }

        /// <summary>
        /// Deletes all operations selected in the tree in one call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMOPDeleteMOP_Click(object sender, System.EventArgs e)
        {
            // An empty or missing selection does nothing.
            if (ElroBexUI.MainUI.CADFileTree.SelectedMOPs == null || ElroBexUI.MainUI.CADFileTree.SelectedMOPs.Count == 0)
                return;
            CAMUtils.DeleteMachineOp(ElroBexUI.MainUI.ActiveView, ElroBexUI.MainUI.CADFileTree.SelectedMOPs);
        }

        /// <summary>
        /// Adds a new, empty material library to the clicked collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialLibraryCollectionNewLibrary_Click(object sender, System.EventArgs e)
        {
            MaterialLibraryCollection mlc = _GetOwnerTag<MaterialLibraryCollection>(sender);
            if (mlc != null)
            {
                // The collection's unique name, with ".xml" added, becomes the new library's file
                // name.
                mlc.Add(new MaterialLibrary(mlc.GetUniqueName("Materials") + ".xml"));
            }
        }


        /// <summary>
        /// Rescans the materials folder of the default configuration; the clicked item is not used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialLibraryCollectionRefresh_Click(object sender, System.EventArgs e)
        {
            ElroBexConfig.Defaults.Materials.ScanFolder();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialLibraryCollectionPaste_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }


        /// <summary>
        /// Adds a material with a unique name to the clicked library and starts renaming its tree
        /// node at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialLibraryAddMaterial_Click(object sender, System.EventArgs e)
        {
            MaterialLibrary ml = _GetOwnerTag<MaterialLibrary>(sender);
            if (ml != null)
            {
                Material m = new Material(ml.GetUniqueName("Material"));
                ml.Add(m);
                ElroBexUI.MainUI.SystemTree.EditNodeName(m);
            }
        }

        /// <summary>
        /// Writes the clicked library to its XML file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialLibrarySaveToXml_Click(object sender, System.EventArgs e)
        {
            MaterialLibrary ml = _GetOwnerTag<MaterialLibrary>(sender);
            if (ml != null)
                ml.SaveToXml();
        }

        /// <summary>
        /// Reads the clicked library again from its XML file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialLibraryReload_Click(object sender, System.EventArgs e)
        {
            MaterialLibrary ml = _GetOwnerTag<MaterialLibrary>(sender);
            if (ml != null)
                ml.ReadFromXml(true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialLibraryCut_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditCut();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialLibraryCopy_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditCopy();
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialLibraryPaste_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }

        /// <summary>
        /// Delete ignores the clicked item and runs the main window's shared delete command.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialLibraryDelete_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditDelete();
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialLibraryRename_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.SystemTree.EditNodeName(_GetOwnerTag<MaterialLibrary>(sender));
        }

        /// <summary>
        /// Adds a sibling material to the library that holds the clicked material; a material whose
        /// parent is not a library gets nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialAdd_Click(object sender, EventArgs e)
        {
            Material m = _GetOwnerTag<Material>(sender);
            if (m != null && m.Parent is MaterialLibrary)
            {
                MaterialLibrary ml = (MaterialLibrary)m.Parent;
                Material m2 = new Material(ml.GetUniqueName("Material"));
                ml.Add(m2);
                // Renaming starts on the new material, not on the one that was clicked.
                ElroBexUI.MainUI.SystemTree.EditNodeName(m2);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialDelete_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditDelete();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialCut_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditCut();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialCopy_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditCopy();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialPaste_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialRename_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.SystemTree.EditNodeName(_GetOwnerTag<Material>(sender));
        }

        /// <summary>
        /// Makes the clicked material the active one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuMaterialSetActive_Click(object sender, System.EventArgs e)
        {
            Material mg = _GetOwnerTag<Material>(sender);
            if (mg != null)
                mg.SetActive();
        }

        /// <summary>
        /// Adds a new, empty tool library to the clicked collection, its file name built from a
        /// unique name plus ".xml".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuToolLibraryCollectionNewLibrary_Click(object sender, System.EventArgs e)
        {
            ToolLibraryCollection tlc = _GetOwnerTag<ToolLibraryCollection>(sender);
            if (tlc != null)
            {
                tlc.Add(new ToolLibrary(tlc.GetUniqueName("Tools") + ".xml"));
            }
        }


        /// <summary>
        /// Rescans the tool-library folder of the default configuration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuToolLibraryCollectionRefresh_Click(object sender, System.EventArgs e)
        {
            ElroBexConfig.Defaults.ToolLibraries.ScanFolder();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuToolLibraryCollectionPaste_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }

        /// <summary>
        /// A new tool gets both a unique name and a unique index from the clicked library, then its
        /// node goes straight into rename mode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuToolLibraryAddTool_Click(object sender, System.EventArgs e)
        {
            ToolLibrary tlc = _GetOwnerTag<ToolLibrary>(sender);
            if (tlc != null)
            {
                ToolDefinition td = new ToolDefinition(
                    tlc.GetUniqueName("Tool"),
                    tlc.GetUniqueIndex());
                tlc.Add(td);
                ElroBexUI.MainUI.SystemTree.EditNodeName(td);
            }
        }

        /// <summary>
        /// Writes the clicked tool library to its XML file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuToolLibrarySaveToXml_Click(object sender, System.EventArgs e)
        {
            ToolLibrary tl = _GetOwnerTag<ToolLibrary>(sender);
            if (tl != null)
                tl.SaveToXml();
        }

        /// <summary>
        /// Reads the clicked tool library again from its XML file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuToolLibraryReload_Click(object sender, System.EventArgs e)
        {
            ToolLibrary tl = _GetOwnerTag<ToolLibrary>(sender);
            if (tl != null)
                tl.ReadFromXml(true);
        }

        /// <summary>
        /// Runs the rename of every tool in the clicked library.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuToolLibraryRenameAllTools_Click(object sender, System.EventArgs e)
        {
            ToolLibrary tl = _GetOwnerTag<ToolLibrary>(sender);
            if (tl != null)
                tl.RenameAllTools();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuToolLibraryCut_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditCut();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuToolLibraryCopy_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditCopy();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuToolLibraryPaste_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuToolLibraryDelete_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.EditDelete();
        }


        /// <summary>
        /// Starts in-place renaming of the clicked tool library's node in the system tree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void mnuToolLibraryRename_Click(object sender, System.EventArgs e)
        {
            ElroBexUI.MainUI.SystemTree.EditNodeName(_GetOwnerTag<ToolLibrary>(sender));
        }

        #endregion
        #endregion Toolstrip Code

    }
}
