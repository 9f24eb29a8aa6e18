/*
 * Menu and context-menu handlers for the drawing view form. Each handler either stores a display
 * option and redraws, or passes a command on to a shared utility class or to the main UI. Display
 * toggles save their value either to the global ElroBexConfig.Defaults or to the CADFile of this
 * form's _view. They then skip the redraw and menu sync while ElroBexUI.MainUI is still null.
 * Command handlers work on ElroBexUI.MainUI.ActiveView, on this form's _view, or on no view
 * argument at all, so which view a command acts on depends on the handler. The holding-tab handler
 * records an undo point, attaches a new tab at the position where the context menu was opened, and
 * switches the profile's tab settings to manual.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ElroBex.CAD;
using ElroBex.CAM;
using ElroBex.Geom;
using ElroBex.UI;
using ElroBex.Util;
using ElroBex.Values;
using OpenTK.Input;

namespace ElroBex.UI
{
    public partial class MenuManagerViewContext : Form
    {
        /// <summary>
        /// Display options stored in ElroBexConfig.Defaults are written before the MainUI check.
        /// The setting is therefore kept even when the change fires before the main UI exists, and
        /// only the redraw and menu sync are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuShowGrid_CheckedChanged(object sender, EventArgs e)
        {
            ElroBexConfig.Defaults.ShowGrid = this.mnuShowGrid.Checked;
            if (ElroBexUI.MainUI == null)
            {
                return;
            }

            // The setting has already been stored, so the redraw and the menu sync both see the
            // new value rather than the old one.
            this._view.RefreshView();
            ElroBexUI.MainUI.Menus.RefreshCheckedMenus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuShowCutWidths_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the config-backed toggles, the CAD-file toggles return before storing
            // anything when the main UI is missing. A check change made then is not saved to the
            // file.
            if (ElroBexUI.MainUI == null)
            {
                return;
            }

            // The value is stored on the drawing shown by this form's _view, not in
            // ElroBexConfig.Defaults. So it applies to that open file rather than becoming a
            // global default.
            this._view.CADFile.ShowCutWidths = this.mnuShowCutWidths.Checked;
            this._view.RefreshView();
            ElroBexUI.MainUI.Menus.RefreshCheckedMenus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuShowStock_CheckedChanged(object sender, EventArgs e)
        {
            if (ElroBexUI.MainUI == null)
            {
                return;
            }

            this._view.CADFile.ShowStock = this.mnuShowStock.Checked;
            this._view.RefreshView();
            ElroBexUI.MainUI.Menus.RefreshCheckedMenus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuShowNests_CheckedChanged(object sender, EventArgs e)
        {
            if (ElroBexUI.MainUI == null)
            {
                return;
            }

            this._view.CADFile.ShowNests = this.mnuShowNests.Checked;
            this._view.RefreshView();
            ElroBexUI.MainUI.Menus.RefreshCheckedMenus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuShowRapids_CheckedChanged(object sender, EventArgs e)
        {
            if (ElroBexUI.MainUI == null)
            {
                return;
            }

            this._view.CADFile.ShowRapids = this.mnuShowRapids.Checked;
            this._view.RefreshView();
            ElroBexUI.MainUI.Menus.RefreshCheckedMenus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuShowDirectionArrow_CheckedChanged(object sender, EventArgs e)
        {
            if (ElroBexUI.MainUI == null)
            {
                return;
            }

            // The menu item's name differs from the property it sets: the Direction Arrow item
            // drives CADFile.ShowDirectionVector.
            this._view.CADFile.ShowDirectionVector = this.mnuShowDirectionArrow.Checked;
            this._view.RefreshView();
            ElroBexUI.MainUI.Menus.RefreshCheckedMenus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuViewWireframe_CheckedChanged(object sender, EventArgs e)
        {
            // Wireframe, axis and anti-alias follow the same pattern as the grid toggle: the
            // default is saved first, and only the redraw and menu sync wait for the main UI.
            ElroBexConfig.Defaults.View3DWireframe = this.mnuViewWireframe.Checked;
            if (ElroBexUI.MainUI == null)
            {
                return;
            }

            this._view.RefreshView();
            ElroBexUI.MainUI.Menus.RefreshCheckedMenus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuShowAxis_CheckedChanged(object sender, EventArgs e)
        {
            ElroBexConfig.Defaults.ViewAxis = this.mnuShowAxis.Checked;
            if (ElroBexUI.MainUI == null)
            {
                return;
            }

            this._view.RefreshView();
            ElroBexUI.MainUI.Menus.RefreshCheckedMenus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuAntiAlias_CheckedChanged(object sender, EventArgs e)
        {
            ElroBexConfig.Defaults.AntiAlias = this.mnuAntiAlias.Checked;
            if (ElroBexUI.MainUI == null)
            {
                return;
            }

            this._view.RefreshView();
            ElroBexUI.MainUI.Menus.RefreshCheckedMenus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuViewSnapToGrid_CheckedChanged(object sender, EventArgs e)
        {
            // The snap toggles store their setting and sync the menus but never call RefreshView,
            // so changing them requests no redraw.
            ElroBexConfig.Defaults.SnapToGrid = this.mnuViewSnapToGrid.Checked;
            if (ElroBexUI.MainUI == null)
            {
                return;
            }

            ElroBexUI.MainUI.Menus.RefreshCheckedMenus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuViewSnapToObjects_CheckedChanged(object sender, EventArgs e)
        {
            // The Snap To Objects item writes the SnapToPoints default, so the menu name and the
            // config field name differ.
            ElroBexConfig.Defaults.SnapToPoints = this.mnuViewSnapToObjects.Checked;
            if (ElroBexUI.MainUI == null)
            {
                return;
            }

            ElroBexUI.MainUI.Menus.RefreshCheckedMenus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuEditExplode_Click(object sender, EventArgs e)
        {
            // From here on, the command handlers read ElroBexUI.MainUI without the null check used
            // by the toggles. They rely on the main UI existing by the time any command can be
            // clicked.
            PolylineUtils.PolyLinesExplode(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuEditJoin_Click(object sender, EventArgs e)
        {
            PolylineUtils.EditJoin(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuEditOffset_Click(object sender, EventArgs e)
        {
            PolylineUtils.CreateOffsetPolyline(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuEditOpenOffset_Click(object sender, EventArgs e)
        {
            PolylineUtils.CreateOpenOffsetPolyline(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuEditUnion_Click(object sender, EventArgs e)
        {
            PolylineUtils.PolylineUnion(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuEditSubtract_Click(object sender, EventArgs e)
        {
            PolylineUtils.PolylineSubtract(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuEditIntersection_Click(object sender, EventArgs e)
        {
            // Intersection goes through the generic PolylineOperation with the '&' operator
            // character, while union and subtract call routines of their own.
            PolylineUtils.PolylineOperation(ElroBexUI.MainUI.ActiveView, '&');
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuEditTrim_Click(object sender, EventArgs e)
        {
            // TrimObjects receives no view, so whichever view it works on is chosen inside
            // PolylineUtils and not by this form.
            PolylineUtils.TrimObjects();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuEditFillet_Click(object sender, EventArgs e)
        {
            // Fillet is handled by CADUtils rather than PolylineUtils, and it also takes no view
            // argument.
            CADUtils.Fillet();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuEditIntersectionPoints_Click(object sender, EventArgs e)
        {
            PolylineUtils.FindIntersectionPoints(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuEditBreakAtIntersections_Click(object sender, EventArgs e)
        {
            PolylineUtils.BreakAtIntersections(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuConvertToPolylines_Click(object sender, EventArgs e)
        {
            PolylineUtils.PolyLinesConvert(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuConvertToRegion_Click(object sender, EventArgs e)
        {
            // Turns the selected geometry of the active view into a region through RegionUtils,
            // not PolylineUtils.
            RegionUtils.InsertRegionFromGeometry(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuTransformTranslate_Click(object sender, EventArgs e)
        {
            // All transform commands take no view argument, so the objects they act on are chosen
            // inside MiscUtils.
            MiscUtils.TranslateObjects();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuTransformRotate_Click(object sender, EventArgs e)
        {
            MiscUtils.RotateObjects();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuTransformScale_Click(object sender, EventArgs e)
        {
            MiscUtils.ScaleObjects();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuTransformAlign_Click(object sender, EventArgs e)
        {
            MiscUtils.ShowAlignUI();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuTransformMirror_Click(object sender, EventArgs e)
        {
            MiscUtils.MirrorObjects();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuTransformArrayCopy_Click(object sender, EventArgs e)
        {
            MiscUtils.ArrayCopy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuTransformPolarArray_Click(object sender, EventArgs e)
        {
            MiscUtils.PolarArrayCopy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuTransformCenterExtents_Click(object sender, EventArgs e)
        {
            // The Center Extents item calls OldCenterObjects, while the Center Points item below
            // calls CenterObjects. Keep this pairing when rewiring either menu item.
            MiscUtils.OldCenterObjects();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuTransformCenterPoints_Click(object sender, EventArgs e)
        {
            MiscUtils.CenterObjects();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuTransformationsApply_Click(object sender, EventArgs e)
        {
            // ApplyTransformations is also reached only through MiscUtils, with no view or
            // selection passed from here.
            MiscUtils.ApplyTransformations();
        }

        /// <summary>
        /// Clears the view's current edit mode once it has finished with a result of Cancelled, OK
        /// or Error, and redraws so the mode's leftovers disappear. Any other status leaves the
        /// mode in place. All three result cases act the same, so the outcome is not reported here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _CheckEditModeReturn()
        {
            // Nothing to check when no edit mode is active.
            if (this._view.CurrentEditMode == null)
            {
                return;
            }

            switch (this._view.CurrentEditMode.ReturnStatus)
            {
                case EditMode.ReturnStatusCode.Cancelled:
                    this._view.CurrentEditMode = null;
                    this._view.RefreshView();
                    return;

                case EditMode.ReturnStatusCode.OK:
                    this._view.CurrentEditMode = null;
                    this._view.RefreshView();
                    return;

                case EditMode.ReturnStatusCode.Error:
                    this._view.CurrentEditMode = null;
                    this._view.RefreshView();
                    return;

                // Any other status, such as a mode still waiting for input, leaves CurrentEditMode
                // and the display unchanged.
                default:
                    return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuDrawPolyline_Click(object sender, EventArgs e)
        {
            // Polyline, circle, points, rectangle, arc and text insertion are started by the main
            // UI, while the other drawing commands below go to CADUtils.
            ElroBexUI.MainUI.InsertPolyline();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuDrawCircle_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.InsertCircle();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuDrawPoints_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.InsertPoints();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuDrawRectangle_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.InsertRectangle();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuDrawArc_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.InsertArc();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuDrawTangent_Click(object sender, EventArgs e)
        {
            CADUtils.DrawTangent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuDrawFlatSpiral_Click(object sender, EventArgs e)
        {
            CADUtils.DrawFlatSpiral();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuDrawSpiralPath_Click(object sender, EventArgs e)
        {
            CADUtils.DrawSpiralPath();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuDrawTrochoidalPath_Click(object sender, EventArgs e)
        {
            CADUtils.DrawTrochoidalPath();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuDrawEllipse_Click(object sender, EventArgs e)
        {
            CADUtils.DrawEllipse();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuDrawText_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.InsertText();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuInsertSurfaceFromMeshFile_Click(object sender, EventArgs e)
        {
            // The three surface imports differ only in their source (mesh file, bitmap or text
            // file), and each takes no view argument.
            SurfaceUtils.InsertSurfaceFromSTL();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuInsertSurfaceFromBitmap_Click(object sender, EventArgs e)
        {
            SurfaceUtils.InsertSurfaceFromBitmap();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuInsertSurfaceFromTextFile_Click(object sender, EventArgs e)
        {
            SurfaceUtils.InsertSurfaceFromTextFile();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnu3DExtrude_Click(object sender, EventArgs e)
        {
            // The 3D commands act on the main UI's active view rather than on this form's _view.
            CAD3DUtils.Extrude(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnu3DExtrudeSolid_Click(object sender, EventArgs e)
        {
            CAD3DUtils.ExtrudeSolid(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnu3DFill_Click(object sender, EventArgs e)
        {
            CAD3DUtils.RegionsToSurface(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuInsertPointsDivide_Click(object sender, EventArgs e)
        {
            PointListUtils.InsertPointlistFromGeometry();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuInsertPointsStep_Click(object sender, EventArgs e)
        {
            PointListUtils.InsertPointlistFromGeometrySteps();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuInsertPointsFill_Click(object sender, EventArgs e)
        {
            // The Fill and Fill Offset items share one routine and differ only in this flag: false
            // here, true for the offset item.
            PointListUtils.InsertPointlistFillGeometry(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuInsertPointsFillOffset_Click(object sender, EventArgs e)
        {
            PointListUtils.InsertPointlistFillGeometry(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuInsertPointsCenters_Click(object sender, EventArgs e)
        {
            // Centers and Extents build point lists from existing geometry through separate
            // routines, neither of which is given a view.
            PointListUtils.CreatePointlistFromCenters();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuInsertPointsExtents_Click(object sender, EventArgs e)
        {
            PointListUtils.CreatePointlistFromExtrema();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuInsertPointsFromTextFile_Click(object sender, EventArgs e)
        {
            PointListUtils.InsertPointListFromTextFile();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuDrawFillInsideOffsets_Click(object sender, EventArgs e)
        {
            // The five fill commands each call a separate RegionUtils routine on the active view:
            // inside, outside and inside-plus-outside offsets, plus horizontal and vertical
            // hatching.
            RegionUtils.RegionFill_InsideOffset(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuDrawFillOutsideOffsets_Click(object sender, EventArgs e)
        {
            RegionUtils.RegionFill_OutsideOffset(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuDrawFillInsideOutsideOffsets_Click(object sender, EventArgs e)
        {
            RegionUtils.RegionFill_InsideOutsideOffset(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuDrawFillHorizontalHatch_Click(object sender, EventArgs e)
        {
            RegionUtils.RegionFill_HorizontalHatch(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuDrawFillVerticalHatch_Click(object sender, EventArgs e)
        {
            RegionUtils.RegionFill_VerticalHatch(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuCAMProfile_Click(object sender, EventArgs e)
        {
            // CAM operations are created by the main UI. Toolpath generation and G-code output
            // below receive this form's _view instead.
            ElroBexUI.MainUI.InsertCAM_25DProfile();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuCAMPocket_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.InsertCAM_Pocket();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuCAMEngrave_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.InsertCAM_Engrave();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuCAMBasRelief_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.InsertCAM_BasRelief();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuCAM3DSurface_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.InsertCAM_3DSurface();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuCAMDrill_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.InsertCAM_Drill();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuCAMGenerateToolpaths_Click(object sender, EventArgs e)
        {
            // Toolpaths and G-code are produced for the drawing in this form's _view, not for
            // ElroBexUI.MainUI.ActiveView.
            CAMUtils.GenerateToolpaths(this._view);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuCAMProduceGCode_Click(object sender, EventArgs e)
        {
            CAMUtils.GenerateGCodeOutput(this._view);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuSelectAll_Click(object sender, EventArgs e)
        {
            // Select All picks only the visible geometry, while Select All On Layer uses the
            // layer-based selection of the same view.
            this._view.SelectAllVisibleGeometry();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuSelectAllOnLayer_Click(object sender, EventArgs e)
        {
            this._view.SelectAllLayerGeometry();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuEditCut_Click(object sender, EventArgs e)
        {
            // Cut, copy and paste are run by the main UI, not by this form's view.
            ElroBexUI.MainUI.EditCut();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditCopy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuPaste_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.EditPaste();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuUndo_Click(object sender, EventArgs e)
        {
            // Rolls the shared undo buffer back to its previous point. The buffer belongs to the
            // main UI, so it covers changes made from any view.
            ElroBexUI.MainUI.UndoBuffer.RollBack();
            // What was selected may be gone from the drawing now.
            this._view.ClearSelections();
            // The redraw comes after the selection is cleared, so the rolled-back drawing appears
            // with nothing selected.
            this._view.RefreshView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuRedo_Click(object sender, EventArgs e)
        {
            ElroBexUI.MainUI.UndoBuffer.RollForward();
            // What was selected may be gone from the drawing now.
            this._view.ClearSelections();
            this._view.RefreshView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuPolylineEdit_Click(object sender, EventArgs e)
        {
            PolylineUtils.EditPolyline();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuPolylineReverse_Click(object sender, EventArgs e)
        {
            // Reverse acts on this form's _view, while Clean and Break At Points below act on the
            // main UI's active view.
            PolylineUtils.PolyLinesReverse(this._view);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuPolylineClean_Click(object sender, EventArgs e)
        {
            PolylineUtils.PolyLinesRemoveDupes(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuPolylineBreakAtPoints_Click(object sender, EventArgs e)
        {
            PolylineUtils.BreakAtPoints(ElroBexUI.MainUI.ActiveView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuPolylineSetNewStart_Click(object sender, EventArgs e)
        {
            PolylineUtils.SetNewPolylineStart();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuPolylineArcFit_Click(object sender, EventArgs e)
        {
            PolylineUtils.ArcFit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuPolylineRemoveArcs_Click(object sender, EventArgs e)
        {
            PolylineUtils.RemoveArcs();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuPolylineRemoveOverlaps_Click(object sender, EventArgs e)
        {
            PolylineUtils.RemoveOverlaps();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuHoldingTabsAdd_Click(object sender, EventArgs e)
        {
            // Does nothing while an edit mode is running, so a tab can't be added in the middle of
            // another command.
            if (this._view.CurrentEditMode != null)
            {
                return;
            }

            // Acts only when the property panel's selected object is a MOPProfile; for any other
            // selection the click is ignored.
            if (ElroBexUI.MainUI.ObjectProperties.SelectedObject is MOPProfile)
            {
                MOPProfile mopprofile = (MOPProfile)ElroBexUI.MainUI.ObjectProperties.SelectedObject;
                // Fills the cached value of HoldingTabs if it is not set yet. When the profile
                // holds only the default, the code below reads HoldingTabs.Cached.
                if (!mopprofile.HoldingTabs.IsCacheSet)
                {
                    mopprofile.EvaluateCBValue("HoldingTabs");
                }
                // The tab list is created on first use, so a profile without tabs may hold null
                // here.
                if (mopprofile.Tabs == null)
                {
                    mopprofile.Tabs = new List<HoldingTab>();
                }
                // The entity is found at ContextMenuPoint, the point where the context menu was
                // opened, not at the current mouse position. If nothing is there, the handler
                // leaves before any undo point is recorded.
                EntityTestResult entityAtViewPoint = this._view.GetEntityAtViewPoint(this._view.ContextMenuPoint);
                if (entityAtViewPoint == null)
                {
                    return;
                }
                // Both the tab list and the tab settings are added to one undo point before they
                // change, so a single undo restores both together.
                ElroBexUI.MainUI.UndoBuffer.AddUndoPoint(TextTranslation.Resource("Add_Holding_Tab"));
                ElroBexUI.MainUI.UndoBuffer.Add(mopprofile, "_Tabs");
                ElroBexUI.MainUI.UndoBuffer.Add(mopprofile, "_HoldingTabs");
                // The tab is attached only if the profile depends on the picked entity's ID;
                // clicks on unrelated geometry add nothing.
                if (!mopprofile.DependsOnEntity(entityAtViewPoint.EntityID.EntityID))
                {
                    return;
                }
                // The picked entity is turned into a polyline so the pick point can be expressed
                // as a position along it; without a polyline no tab can be placed.
                Polyline polyline = PolylineUtils.GetPolyline(entityAtViewPoint.Entity, false, false, entityAtViewPoint.EntityID);
                if (polyline == null)
                {
                    return;
                }
                // Starts as Undefined and is overwritten through the ref argument of
                // GetParametricPoint with the normal at the picked position.
                Vector2F normal = Vector2F.Undefined;
                HoldingTab holdingTab = new HoldingTab();
                holdingTab.ParentEntityID = entityAtViewPoint.EntityID;
                // The tab is stored as a parametric position on the polyline, taken from the
                // nearest point of the pick, together with the parent entity ID and the normal.
                holdingTab.ParametricPoint = polyline.GetParametricPoint((Point2F)entityAtViewPoint.Nearest, ref normal);
                holdingTab.Normal = normal;
                mopprofile.Tabs.Add(holdingTab);
                // When the profile has its own tab settings, Value is used directly. When it holds
                // the default, the cached default is read below instead.
                HoldingTabInfo holdingTabInfo = mopprofile.HoldingTabs.Value;
                // Example: with a default whose cached method is anything other than Manual, a new
                // HoldingTabInfo is built from it. Its method is set to Manual and it is stored as
                // an explicit value. On the next tab, IsDefault is false, so that explicit value
                // is reused.
                if (mopprofile.HoldingTabs.IsDefault)
                {
                    holdingTabInfo = mopprofile.HoldingTabs.Cached;
                    // If the default already uses the manual method, the added tab is enough. The
                    // view is redrawn and the settings stay default, so the property panel is not
                    // refreshed.
                    if (holdingTabInfo.TabMethod == TabMethodOption.Manual)
                    {
                        this._view.RefreshView();
                        return;
                    }
                    // A new HoldingTabInfo is built from the cached default, and the Manual change
                    // below is made on it rather than on the cached instance.
                    holdingTabInfo = new HoldingTabInfo(holdingTabInfo);
                }
                // An explicit value can still be null; in that case fresh settings are created so
                // the method can be set.
                if (holdingTabInfo == null)
                {
                    holdingTabInfo = new HoldingTabInfo();
                }
                // Manually added tabs require the manual method. Wrapping the settings in a new
                // CBValue makes them an explicit value of this profile instead of the default.
                holdingTabInfo.TabMethod = TabMethodOption.Manual;
                mopprofile.HoldingTabs = new CBValue<HoldingTabInfo>(holdingTabInfo);
                this._view.RefreshView();
                // The property panel is refreshed so it shows the profile's new tab method.
                ElroBexUI.MainUI.ObjectProperties.Refresh();
            }
        }
    }
}
