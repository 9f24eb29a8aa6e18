using System;
using System.Windows.Forms;

using ElroBex.CAM;

namespace ElroBex.UI
{
    /// <summary>
    /// The members the designer file uses but does not declare: the menu fields, the constructor,
    /// Dispose, and the helpers the handlers share. The form itself is never shown; it only
    /// holds the context menus, which the view, the trees and the property grid show.
    /// </summary>
    partial class MenuManagerViewContext
    {
        #region Designer fields
        public System.Windows.Forms.ContextMenuStrip ViewContextMenu;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuViewReset;
        private System.Windows.Forms.ToolStripMenuItem mnuZoomToFit;
        private System.Windows.Forms.ToolStripMenuItem mnuZoomActualSize;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem mnuShowToolpaths;
        private System.Windows.Forms.ToolStripMenuItem mnuShowCutWidths;
        private System.Windows.Forms.ToolStripMenuItem mnuShowStock;
        private System.Windows.Forms.ToolStripMenuItem mnuShowNests;
        private System.Windows.Forms.ToolStripMenuItem mnuShowRapids;
        private System.Windows.Forms.ToolStripMenuItem mnuShowDirectionArrow;
        private System.Windows.Forms.ToolStripMenuItem mnuShowGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuShowAxis;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem mnuViewWireframe;
        private System.Windows.Forms.ToolStripMenuItem mnuAntiAlias;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem mnuViewSnapToGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuViewSnapToObjects;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem mnuViewToolpathFilter;
        private System.Windows.Forms.ToolStripMenuItem transformToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuTransformTranslate;
        private System.Windows.Forms.ToolStripMenuItem mnuTransformScale;
        private System.Windows.Forms.ToolStripMenuItem mnuTransformRotate;
        private System.Windows.Forms.ToolStripMenuItem mnuTransformAlign;
        private System.Windows.Forms.ToolStripMenuItem mnuTransformMirror;
        private System.Windows.Forms.ToolStripMenuItem mnuTransformCustom;
        private System.Windows.Forms.ToolStripMenuItem mnuTransformArrayCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuTransformPolarArray;
        private System.Windows.Forms.ToolStripMenuItem mnuTransformCenterExtents;
        private System.Windows.Forms.ToolStripMenuItem mnuTransformCenterPoints;
        private System.Windows.Forms.ToolStripMenuItem mnuTransformationsApply;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuEditExplode;
        private System.Windows.Forms.ToolStripMenuItem mnuEditJoin;
        private System.Windows.Forms.ToolStripMenuItem mnuEditOffset;
        private System.Windows.Forms.ToolStripMenuItem mnuEditOpenOffset;
        private System.Windows.Forms.ToolStripMenuItem mnuEditUnion;
        private System.Windows.Forms.ToolStripMenuItem mnuEditSubtract;
        private System.Windows.Forms.ToolStripMenuItem mnuEditIntersection;
        private System.Windows.Forms.ToolStripMenuItem mnuEditTrim;
        private System.Windows.Forms.ToolStripMenuItem mnuEditFillet;
        private System.Windows.Forms.ToolStripMenuItem mnuEditIntersectionPoints;
        private System.Windows.Forms.ToolStripMenuItem mnuEditBreakAtIntersections;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuConvertTo;
        private System.Windows.Forms.ToolStripMenuItem mnuConvertToPolylines;
        private System.Windows.Forms.ToolStripMenuItem mnuConvertToRegion;
        private System.Windows.Forms.ToolStripMenuItem mnuDraw;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawPolyline;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawCircle;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawPoints;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawRectangle;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawText;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawArc;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawMore;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawTangent;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawFlatSpiral;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawSpiralPath;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawTrochoidalPath;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawEllipse;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem34;
        private System.Windows.Forms.ToolStripMenuItem surfaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertSurfaceFromMeshFile;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertSurfaceFromBitmap;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertSurfaceFromTextFile;
        private System.Windows.Forms.ToolStripMenuItem mnu3DExtrude;
        private System.Windows.Forms.ToolStripMenuItem mnu3DExtrudeSolid;
        private System.Windows.Forms.ToolStripMenuItem mnu3DFill;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertPoints;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertPointsDivide;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertPointsStep;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertPointsFill;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertPointsFillOffset;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertPointsCenters;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertPointsExtents;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertPointsFromTextFile;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawFill;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawFillInsideOffsets;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawFillOutsideOffsets;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawFillInsideOutsideOffsets;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawFillHorizontalHatch;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawFillVerticalHatch;
        private System.Windows.Forms.ToolStripMenuItem machineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMProfile;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMPocket;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMEngrave;
        private System.Windows.Forms.ToolStripMenuItem mnuCAM3DSurface;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMDrill;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMGenerateToolpaths;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMProduceGCode;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuSelectAll;
        private System.Windows.Forms.ToolStripMenuItem mnuSelectAllOnLayer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCut;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuUndo;
        private System.Windows.Forms.ToolStripMenuItem mnuRedo;
        public System.Windows.Forms.ContextMenuStrip PolylineContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuPolyline;
        private System.Windows.Forms.ToolStripMenuItem mnuPolylineEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuPolylineReverse;
        private System.Windows.Forms.ToolStripMenuItem mnuPolylineClean;
        private System.Windows.Forms.ToolStripMenuItem mnuPolylineBreakAtPoints;
        private System.Windows.Forms.ToolStripMenuItem mnuPolylineSetNewStart;
        private System.Windows.Forms.ToolStripMenuItem mnuPolylineArcFit;
        private System.Windows.Forms.ToolStripMenuItem mnuPolylineRemoveOverlaps;
        private System.Windows.Forms.ToolStripMenuItem mnuPolylineRemoveArcs;
        public System.Windows.Forms.ContextMenuStrip HoldingTabContextMenu;
        private System.Windows.Forms.ToolStripMenuItem holdingTabsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuHoldingTabsAdd;
        private System.Windows.Forms.ToolStripMenuItem mnuHoldingTabsRemove;
        private System.Windows.Forms.ToolStripMenuItem mnuHoldingTabsAutoCalc;
        private System.Windows.Forms.Timer ThinkingTimer;
        public System.Windows.Forms.ContextMenuStrip MachiningContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuMachiningGenerateToolpaths;
        private System.Windows.Forms.ToolStripMenuItem mnuMachiningProduceGCode;
        private System.Windows.Forms.ToolStripMenuItem mnuMachiningBrowseGcode;
        private System.Windows.Forms.ToolStripMenuItem mnuMachiningEditGcode;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem mnuMachiningOrigin;
        private System.Windows.Forms.ToolStripMenuItem mnuMachiningToolpathsToGeometry;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuMachiningNewPart;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem32;
        private System.Windows.Forms.ToolStripMenuItem mnuMachiningPaste;
        public System.Windows.Forms.ContextMenuStrip PartContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuPartGenerateToolpaths;
        private System.Windows.Forms.ToolStripMenuItem mnuPartProduceGCode;
        private System.Windows.Forms.ToolStripMenuItem mnuPartExportToolpaths;
        private System.Windows.Forms.ToolStripMenuItem mnuPartExportToolpathsToDXF;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem mnuPartMachiningOrigin;
        private System.Windows.Forms.ToolStripMenuItem mnuPartToolpathsToGeometry;
        private System.Windows.Forms.ToolStripMenuItem mnuPartNextToPointList;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem mnuPartNewPart;
        private System.Windows.Forms.ToolStripMenuItem mnuPartNewMOP;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem mnuPartSetActive;
        private System.Windows.Forms.ToolStripMenuItem mnuPartEnableDisable;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem31;
        private System.Windows.Forms.ToolStripMenuItem mnuPartCut;
        private System.Windows.Forms.ToolStripMenuItem mnuPartCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuPartPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuPartDeletePart;
        private System.Windows.Forms.ToolStripMenuItem mnuPartRename;
        public System.Windows.Forms.ContextMenuStrip MOPContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuMOPGenerateToolpaths;
        private System.Windows.Forms.ToolStripMenuItem mnuMOPProduceGcode;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem mnuMOPSelectDrawingObjects;
        private System.Windows.Forms.ToolStripMenuItem mnuMOPSetStartPoint;
        private System.Windows.Forms.ToolStripMenuItem mnuMOPToolpathsToGeometry;
        private System.Windows.Forms.ToolStripMenuItem mnuMOPSpeedsAndFeedsCalc;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem mnuMOPNewMOP;
        private System.Windows.Forms.ToolStripMenuItem mnuMOPEnableDisable;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem30;
        private System.Windows.Forms.ToolStripMenuItem mnuMOPCut;
        private System.Windows.Forms.ToolStripMenuItem mnuMOPCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuMOPPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuMOPPasteFormat;
        private System.Windows.Forms.ToolStripMenuItem mnuMOPDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuMOPRename;
        private System.Windows.Forms.ToolStripMenuItem mnuMOPResetToDefaults;
        public System.Windows.Forms.ContextMenuStrip MaterialLibraryContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialLibraryAddMaterial;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialLibrarySaveToXml;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialLibraryReload;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem22;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialLibraryCut;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialLibraryCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialLibraryPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialLibraryDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialLibraryRename;
        public System.Windows.Forms.ContextMenuStrip MaterialContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialAdd;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialSetActive;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem21;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialCut;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialRename;
        public System.Windows.Forms.ContextMenuStrip MaterialLibraryCollectionContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialLibraryCollectionNewLibrary;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialLibraryCollectionRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem23;
        private System.Windows.Forms.ToolStripMenuItem mnuMaterialLibraryCollectionPaste;
        public System.Windows.Forms.ContextMenuStrip ToolLibraryCollectionContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuToolLibraryCollectionNewLibrary;
        private System.Windows.Forms.ToolStripMenuItem mnuToolLibraryCollectionRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem20;
        private System.Windows.Forms.ToolStripMenuItem mnuToolLibraryCollectionPaste;
        public System.Windows.Forms.ContextMenuStrip ToolLibraryContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuToolLibraryAddTool;
        private System.Windows.Forms.ToolStripMenuItem mnuToolLibrarySaveToXml;
        private System.Windows.Forms.ToolStripMenuItem mnuToolLibraryReload;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem33;
        private System.Windows.Forms.ToolStripMenuItem mnuToolLibraryRenameAllTools;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem19;
        private System.Windows.Forms.ToolStripMenuItem mnuToolLibraryCut;
        private System.Windows.Forms.ToolStripMenuItem mnuToolLibraryCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuToolLibraryPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuToolLibraryDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuToolLibraryRename;
        public System.Windows.Forms.ContextMenuStrip ToolDefinitionContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuToolDefinitionAddTool;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem18;
        private System.Windows.Forms.ToolStripMenuItem mnuToolDefinitionCut;
        private System.Windows.Forms.ToolStripMenuItem mnuToolDefinitionCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuToolDefinitionPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuToolDefinitionDelete;
        public System.Windows.Forms.ContextMenuStrip MachineLibraryCollectionContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefLibraryCollectionNewLibrary;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefLibraryCollectionRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem26;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefLibraryCollectionPaste;
        public System.Windows.Forms.ContextMenuStrip MachineLibraryContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefLibraryAddMachineDef;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefLibrarySaveToXml;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefReload;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem25;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefLibraryCut;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefLibraryCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefLibraryPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefLibraryDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefLibraryRename;
        public System.Windows.Forms.ContextMenuStrip MachineDefContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefAdd;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefSetActive;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem24;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefCut;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuMachineDefRename;
        public System.Windows.Forms.ContextMenuStrip CAMTemplateLibraryCollectionContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateLibraryCollectionNewLibrary;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateLibraryCollectionRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem17;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateLibraryCollectionPaste;
        public System.Windows.Forms.ContextMenuStrip CAMTemplateLibraryContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateLibraryAddTemplate;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateLibrarySaveToXml;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateLibraryReload;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateLibraryCut;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateLibraryCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateLibraryPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateLibraryDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateLibraryRename;
        public System.Windows.Forms.ContextMenuStrip CAMTemplateContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateAddCAMTemplate;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateCut;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplatePaste;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplatePasteFormat;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateRename;
        private System.Windows.Forms.ToolStripMenuItem mnuCAMTemplateSetActive;
        public System.Windows.Forms.ContextMenuStrip LayerContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerNewLayer;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerSetAsActive;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerHide;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerHideAllButThis;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerShow;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerShowAll;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerClear;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerSelectAllOnLayer;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem29;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerCut;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerRename;
        public System.Windows.Forms.ContextMenuStrip EntityContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuEntityCut;
        private System.Windows.Forms.ToolStripMenuItem mnuEntityCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuEntityPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuEntityDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuEntityEdit;
        public System.Windows.Forms.ContextMenuStrip LayersContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuLayersNewLayer;
        private System.Windows.Forms.ToolStripMenuItem mnuLayersPaste;
        public System.Windows.Forms.ContextMenuStrip CBValueContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuCBValue_Auto;
        private System.Windows.Forms.ToolStripMenuItem mnuCBValue_Default;
        private System.Windows.Forms.ToolStripMenuItem mnuCBValue_Value;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem15;
        private System.Windows.Forms.ToolStripMenuItem mnuCBValue_InheritedStyle;
        public System.Windows.Forms.ContextMenuStrip PostProcessorCollectionContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuPostProcessorsNew;
        private System.Windows.Forms.ToolStripMenuItem mnuPostProcessorsRefresh;
        private System.Windows.Forms.ToolStripMenuItem mnuPostProcessorsSaveAll;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem27;
        private System.Windows.Forms.ToolStripMenuItem mnuPostProcessorsPaste;
        public System.Windows.Forms.ContextMenuStrip PostProcessorContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuPostProcessorSetDefault;
        private System.Windows.Forms.ToolStripMenuItem mnuPostProcessorNew;
        private System.Windows.Forms.ToolStripMenuItem mnuPostProcessorSave;
        private System.Windows.Forms.ToolStripMenuItem mnuPostProcessorReload;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem28;
        private System.Windows.Forms.ToolStripMenuItem mnuPostProcessorCut;
        private System.Windows.Forms.ToolStripMenuItem mnuPostProcessorCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuPostProcessorPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuPostProcessorDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuPostProcessorRename;
        public System.Windows.Forms.ContextMenuStrip PrintViewContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintViewOptions;
        private System.Windows.Forms.ToolStripMenuItem scaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintView_Scale1to1;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintView_ScaleToFit;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintView_ScaleFromView;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintView_ScaleCustom;
        #endregion

        /// <summary>
        /// The view whose context menus these are.
        /// </summary>
        private CADView _view;

        /// <summary>
        /// The machining operation whose drawing objects are being picked, set by "Select
        /// drawing objects" and read when the pick ends.
        /// </summary>
        private MOPFromGeometry _context_mop;

        public MenuManagerViewContext(CADView view)
        {
            InitializeComponent();
            _view = view;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Tag of the context menu the clicked item belongs to (the object the menu was
        /// opened on), as T; null when there is none or it is not a T.
        /// </summary>
        private T _GetOwnerTag<T>(object sender) where T : class
        {
            ToolStripItem item = sender as ToolStripItem;
            while (item != null)
            {
                ContextMenuStrip menu = item.Owner as ContextMenuStrip;
                if (menu != null)
                    return menu.Tag as T;
                item = item.OwnerItem;
            }
            return null;
        }

        /// <summary>
        /// Sets the check marks of the View items from the settings and the view's drawing.
        /// Setting a check mark runs its CheckedChanged handler.
        /// </summary>
        public void RefreshCheckedMenus()
        {
            mnuShowGrid.Checked = ElroBexConfig.Defaults.ShowGrid;
            mnuShowAxis.Checked = ElroBexConfig.Defaults.ViewAxis;
            mnuViewWireframe.Checked = ElroBexConfig.Defaults.View3DWireframe;
            mnuAntiAlias.Checked = ElroBexConfig.Defaults.AntiAlias;
            mnuViewSnapToGrid.Checked = ElroBexConfig.Defaults.SnapToGrid;
            mnuViewSnapToObjects.Checked = ElroBexConfig.Defaults.SnapToPoints;
            if (_view.CADFile == null)
                return;
            mnuShowToolpaths.Checked = _view.CADFile.ShowToolpaths;
            mnuShowCutWidths.Checked = _view.CADFile.ShowCutWidths;
            mnuShowStock.Checked = _view.CADFile.ShowStock;
            mnuShowNests.Checked = _view.CADFile.ShowNests;
            mnuShowRapids.Checked = _view.CADFile.ShowRapids;
            mnuShowDirectionArrow.Checked = _view.CADFile.ShowDirectionVector;
        }
    }
}
