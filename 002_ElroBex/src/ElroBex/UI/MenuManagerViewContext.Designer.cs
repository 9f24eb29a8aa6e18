namespace ElroBex.UI
{
    partial class MenuManagerViewContext
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ViewContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewReset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZoomToFit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZoomActualSize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuShowToolpaths = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowCutWidths = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowStock = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowNests = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowRapids = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowDirectionArrow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowAxis = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewWireframe = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAntiAlias = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewSnapToGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewSnapToObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewToolpathFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.transformToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTransformTranslate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTransformScale = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTransformRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTransformAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTransformMirror = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTransformCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTransformArrayCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTransformPolarArray = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTransformCenterExtents = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTransformCenterPoints = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTransformationsApply = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditExplode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditJoin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditOffset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditOpenOffset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditUnion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditSubtract = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditIntersection = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditTrim = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditFillet = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditIntersectionPoints = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditBreakAtIntersections = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuConvertTo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConvertToPolylines = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConvertToRegion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDraw = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawPolyline = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawCircle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawPoints = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawRectangle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawText = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawArc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawMore = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawTangent = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawFlatSpiral = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawSpiralPath = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawTrochoidalPath = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawEllipse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem34 = new System.Windows.Forms.ToolStripSeparator();
            this.surfaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertSurfaceFromMeshFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertSurfaceFromBitmap = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertSurfaceFromTextFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu3DExtrude = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu3DExtrudeSolid = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu3DFill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertPoints = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertPointsDivide = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertPointsStep = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertPointsFill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertPointsFillOffset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertPointsCenters = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertPointsExtents = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertPointsFromTextFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawFill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawFillInsideOffsets = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawFillOutsideOffsets = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawFillInsideOutsideOffsets = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawFillHorizontalHatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDrawFillVerticalHatch = new System.Windows.Forms.ToolStripMenuItem();
            this.machineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMPocket = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMEngrave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAM3DSurface = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMDrill = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCAMGenerateToolpaths = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMProduceGCode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSelectAllOnLayer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.PolylineContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPolyline = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPolylineEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPolylineReverse = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPolylineClean = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPolylineBreakAtPoints = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPolylineSetNewStart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPolylineArcFit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPolylineRemoveOverlaps = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPolylineRemoveArcs = new System.Windows.Forms.ToolStripMenuItem();
            this.HoldingTabContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.holdingTabsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHoldingTabsAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHoldingTabsRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHoldingTabsAutoCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.ThinkingTimer = new System.Windows.Forms.Timer(this.components);
            this.MachiningContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMachiningGenerateToolpaths = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachiningProduceGCode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachiningBrowseGcode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachiningEditGcode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMachiningOrigin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachiningToolpathsToGeometry = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMachiningNewPart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem32 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMachiningPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.PartContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPartGenerateToolpaths = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartProduceGCode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartExportToolpaths = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartExportToolpathsToDXF = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPartMachiningOrigin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartToolpathsToGeometry = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartNextToPointList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPartNewPart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartNewMOP = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPartSetActive = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartEnableDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem31 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPartCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartDeletePart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartRename = new System.Windows.Forms.ToolStripMenuItem();
            this.MOPContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMOPGenerateToolpaths = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMOPProduceGcode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMOPSelectDrawingObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMOPSetStartPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMOPToolpathsToGeometry = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMOPSpeedsAndFeedsCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMOPNewMOP = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMOPEnableDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem30 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMOPCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMOPCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMOPPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMOPPasteFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMOPDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMOPRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMOPResetToDefaults = new System.Windows.Forms.ToolStripMenuItem();
            this.MaterialLibraryContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMaterialLibraryAddMaterial = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMaterialLibrarySaveToXml = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMaterialLibraryReload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem22 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMaterialLibraryCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMaterialLibraryCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMaterialLibraryPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMaterialLibraryDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMaterialLibraryRename = new System.Windows.Forms.ToolStripMenuItem();
            this.MaterialContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMaterialAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMaterialSetActive = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMaterialCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMaterialCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMaterialPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMaterialDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMaterialRename = new System.Windows.Forms.ToolStripMenuItem();
            this.MaterialLibraryCollectionContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMaterialLibraryCollectionNewLibrary = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMaterialLibraryCollectionRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem23 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMaterialLibraryCollectionPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolLibraryCollectionContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuToolLibraryCollectionNewLibrary = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolLibraryCollectionRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem20 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolLibraryCollectionPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolLibraryContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuToolLibraryAddTool = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolLibrarySaveToXml = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolLibraryReload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem33 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolLibraryRenameAllTools = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolLibraryCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolLibraryCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolLibraryPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolLibraryDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolLibraryRename = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolDefinitionContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuToolDefinitionAddTool = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolDefinitionCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolDefinitionCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolDefinitionPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolDefinitionDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.MachineLibraryCollectionContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMachineDefLibraryCollectionNewLibrary = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachineDefLibraryCollectionRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem26 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMachineDefLibraryCollectionPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.MachineLibraryContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMachineDefLibraryAddMachineDef = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachineDefLibrarySaveToXml = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachineDefReload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem25 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMachineDefLibraryCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachineDefLibraryCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachineDefLibraryPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachineDefLibraryDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachineDefLibraryRename = new System.Windows.Forms.ToolStripMenuItem();
            this.MachineDefContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMachineDefAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachineDefSetActive = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem24 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMachineDefCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachineDefCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachineDefPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachineDefDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMachineDefRename = new System.Windows.Forms.ToolStripMenuItem();
            this.CAMTemplateLibraryCollectionContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCAMTemplateLibraryCollectionNewLibrary = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMTemplateLibraryCollectionRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCAMTemplateLibraryCollectionPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.CAMTemplateLibraryContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCAMTemplateLibraryAddTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMTemplateLibrarySaveToXml = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMTemplateLibraryReload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCAMTemplateLibraryCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMTemplateLibraryCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMTemplateLibraryPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMTemplateLibraryDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMTemplateLibraryRename = new System.Windows.Forms.ToolStripMenuItem();
            this.CAMTemplateContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCAMTemplateAddCAMTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCAMTemplateCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMTemplateCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMTemplatePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMTemplatePasteFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMTemplateDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMTemplateRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCAMTemplateSetActive = new System.Windows.Forms.ToolStripMenuItem();
            this.LayerContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuLayerNewLayer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayerSetAsActive = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayerHide = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayerHideAllButThis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayerShow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayerShowAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayerClear = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayerSelectAllOnLayer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem29 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuLayerCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayerCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayerPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayerDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayerRename = new System.Windows.Forms.ToolStripMenuItem();
            this.EntityContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuEntityCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEntityCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEntityPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEntityDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEntityEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.LayersContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuLayersNewLayer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayersPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.CBValueContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCBValue_Auto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCBValue_Default = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCBValue_Value = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCBValue_InheritedStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.PostProcessorCollectionContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPostProcessorsNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPostProcessorsRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPostProcessorsSaveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem27 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPostProcessorsPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.PostProcessorContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPostProcessorSetDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPostProcessorNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPostProcessorSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPostProcessorReload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem28 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPostProcessorCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPostProcessorCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPostProcessorPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPostProcessorDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPostProcessorRename = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintViewContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPrintViewOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.scaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintView_Scale1to1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintView_ScaleToFit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintView_ScaleFromView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintView_ScaleCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewContextMenu.SuspendLayout();
            this.PolylineContextMenu.SuspendLayout();
            this.HoldingTabContextMenu.SuspendLayout();
            this.MachiningContextMenu.SuspendLayout();
            this.PartContextMenu.SuspendLayout();
            this.MOPContextMenu.SuspendLayout();
            this.MaterialLibraryContextMenu.SuspendLayout();
            this.MaterialContextMenu.SuspendLayout();
            this.MaterialLibraryCollectionContextMenu.SuspendLayout();
            this.ToolLibraryCollectionContextMenu.SuspendLayout();
            this.ToolLibraryContextMenu.SuspendLayout();
            this.ToolDefinitionContextMenu.SuspendLayout();
            this.MachineLibraryCollectionContextMenu.SuspendLayout();
            this.MachineLibraryContextMenu.SuspendLayout();
            this.MachineDefContextMenu.SuspendLayout();
            this.CAMTemplateLibraryCollectionContextMenu.SuspendLayout();
            this.CAMTemplateLibraryContextMenu.SuspendLayout();
            this.CAMTemplateContextMenu.SuspendLayout();
            this.LayerContextMenu.SuspendLayout();
            this.EntityContextMenu.SuspendLayout();
            this.LayersContextMenu.SuspendLayout();
            this.CBValueContextMenu.SuspendLayout();
            this.PostProcessorCollectionContextMenu.SuspendLayout();
            this.PostProcessorContextMenu.SuspendLayout();
            this.PrintViewContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ViewContextMenu
            // 
            this.ViewContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.ViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewToolStripMenuItem,
            this.transformToolStripMenuItem,
            this.editToolStripMenuItem,
            this.mnuDraw,
            this.machineToolStripMenuItem,
            this.toolStripMenuItem2,
            this.mnuSelectAll,
            this.mnuSelectAllOnLayer,
            this.toolStripSeparator2,
            this.mnuEditCut,
            this.mnuCopy,
            this.mnuPaste,
            this.toolStripSeparator3,
            this.mnuUndo,
            this.mnuRedo});
            this.ViewContextMenu.Name = "ViewContextMenu";
            this.ViewContextMenu.Size = new System.Drawing.Size(342, 415);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewReset,
            this.mnuZoomToFit,
            this.mnuZoomActualSize,
            this.toolStripMenuItem11,
            this.mnuShowToolpaths,
            this.mnuShowCutWidths,
            this.mnuShowStock,
            this.mnuShowNests,
            this.mnuShowRapids,
            this.mnuShowDirectionArrow,
            this.mnuShowGrid,
            this.mnuShowAxis,
            this.toolStripMenuItem13,
            this.mnuViewWireframe,
            this.mnuAntiAlias,
            this.toolStripMenuItem12,
            this.mnuViewSnapToGrid,
            this.mnuViewSnapToObjects,
            this.toolStripMenuItem14,
            this.mnuViewToolpathFilter});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(341, 30);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // mnuViewReset
            // 
            this.mnuViewReset.Name = "mnuViewReset";
            this.mnuViewReset.Size = new System.Drawing.Size(305, 30);
            this.mnuViewReset.Text = "Reset";
            this.mnuViewReset.Click += new System.EventHandler(this.mnuViewReset_Click);
            // 
            // mnuZoomToFit
            // 
            this.mnuZoomToFit.Name = "mnuZoomToFit";
            this.mnuZoomToFit.Size = new System.Drawing.Size(305, 30);
            this.mnuZoomToFit.Text = "Zoom to fit";
            this.mnuZoomToFit.Click += new System.EventHandler(this.mnuZoomToFit_Click);
            // 
            // mnuZoomActualSize
            // 
            this.mnuZoomActualSize.Name = "mnuZoomActualSize";
            this.mnuZoomActualSize.Size = new System.Drawing.Size(305, 30);
            this.mnuZoomActualSize.Text = "Zoom actual size";
            this.mnuZoomActualSize.Click += new System.EventHandler(this.mnuZoomActualSize_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(302, 6);
            // 
            // mnuShowToolpaths
            // 
            this.mnuShowToolpaths.CheckOnClick = true;
            this.mnuShowToolpaths.Name = "mnuShowToolpaths";
            this.mnuShowToolpaths.Size = new System.Drawing.Size(305, 30);
            this.mnuShowToolpaths.Text = "Show toolpaths";
            this.mnuShowToolpaths.CheckedChanged += new System.EventHandler(this.mnuShowToolpaths_CheckedChanged);
            // 
            // mnuShowCutWidths
            // 
            this.mnuShowCutWidths.CheckOnClick = true;
            this.mnuShowCutWidths.Name = "mnuShowCutWidths";
            this.mnuShowCutWidths.Size = new System.Drawing.Size(305, 30);
            this.mnuShowCutWidths.Text = "Show cut widths";
            this.mnuShowCutWidths.CheckedChanged += new System.EventHandler(this.mnuShowCutWidths_CheckedChanged);
            // 
            // mnuShowStock
            // 
            this.mnuShowStock.CheckOnClick = true;
            this.mnuShowStock.Name = "mnuShowStock";
            this.mnuShowStock.Size = new System.Drawing.Size(305, 30);
            this.mnuShowStock.Text = "Show stock";
            this.mnuShowStock.CheckedChanged += new System.EventHandler(this.mnuShowStock_CheckedChanged);
            // 
            // mnuShowNests
            // 
            this.mnuShowNests.CheckOnClick = true;
            this.mnuShowNests.Name = "mnuShowNests";
            this.mnuShowNests.Size = new System.Drawing.Size(305, 30);
            this.mnuShowNests.Text = "Show nests";
            this.mnuShowNests.CheckedChanged += new System.EventHandler(this.mnuShowNests_CheckedChanged);
            // 
            // mnuShowRapids
            // 
            this.mnuShowRapids.CheckOnClick = true;
            this.mnuShowRapids.Name = "mnuShowRapids";
            this.mnuShowRapids.Size = new System.Drawing.Size(305, 30);
            this.mnuShowRapids.Text = "Show rapids";
            this.mnuShowRapids.CheckedChanged += new System.EventHandler(this.mnuShowRapids_CheckedChanged);
            // 
            // mnuShowDirectionArrow
            // 
            this.mnuShowDirectionArrow.CheckOnClick = true;
            this.mnuShowDirectionArrow.Name = "mnuShowDirectionArrow";
            this.mnuShowDirectionArrow.Size = new System.Drawing.Size(305, 30);
            this.mnuShowDirectionArrow.Text = "Show direction arrow";
            this.mnuShowDirectionArrow.CheckedChanged += new System.EventHandler(this.mnuShowDirectionArrow_CheckedChanged);
            // 
            // mnuShowGrid
            // 
            this.mnuShowGrid.CheckOnClick = true;
            this.mnuShowGrid.Image = global::ElroBex.CAD.Properties.Resources.grid;
            this.mnuShowGrid.Name = "mnuShowGrid";
            this.mnuShowGrid.Size = new System.Drawing.Size(305, 30);
            this.mnuShowGrid.Text = "Show grid";
            this.mnuShowGrid.CheckedChanged += new System.EventHandler(this.mnuShowGrid_CheckedChanged);
            // 
            // mnuShowAxis
            // 
            this.mnuShowAxis.CheckOnClick = true;
            this.mnuShowAxis.Image = global::ElroBex.CAD.Properties.Resources.axis;
            this.mnuShowAxis.Name = "mnuShowAxis";
            this.mnuShowAxis.Size = new System.Drawing.Size(305, 30);
            this.mnuShowAxis.Text = "Show axis";
            this.mnuShowAxis.CheckedChanged += new System.EventHandler(this.mnuShowAxis_CheckedChanged);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(302, 6);
            // 
            // mnuViewWireframe
            // 
            this.mnuViewWireframe.CheckOnClick = true;
            this.mnuViewWireframe.Name = "mnuViewWireframe";
            this.mnuViewWireframe.Size = new System.Drawing.Size(305, 30);
            this.mnuViewWireframe.Text = "Wireframe";
            this.mnuViewWireframe.CheckedChanged += new System.EventHandler(this.mnuViewWireframe_CheckedChanged);
            // 
            // mnuAntiAlias
            // 
            this.mnuAntiAlias.CheckOnClick = true;
            this.mnuAntiAlias.Name = "mnuAntiAlias";
            this.mnuAntiAlias.Size = new System.Drawing.Size(305, 30);
            this.mnuAntiAlias.Text = "Anti-alias";
            this.mnuAntiAlias.CheckedChanged += new System.EventHandler(this.mnuAntiAlias_CheckedChanged);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(302, 6);
            // 
            // mnuViewSnapToGrid
            // 
            this.mnuViewSnapToGrid.CheckOnClick = true;
            this.mnuViewSnapToGrid.Name = "mnuViewSnapToGrid";
            this.mnuViewSnapToGrid.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control)));
            this.mnuViewSnapToGrid.Size = new System.Drawing.Size(305, 30);
            this.mnuViewSnapToGrid.Text = "Snap to grid";
            this.mnuViewSnapToGrid.CheckedChanged += new System.EventHandler(this.mnuViewSnapToGrid_CheckedChanged);
            // 
            // mnuViewSnapToObjects
            // 
            this.mnuViewSnapToObjects.CheckOnClick = true;
            this.mnuViewSnapToObjects.Name = "mnuViewSnapToObjects";
            this.mnuViewSnapToObjects.Size = new System.Drawing.Size(305, 30);
            this.mnuViewSnapToObjects.Text = "Snap to objects";
            this.mnuViewSnapToObjects.CheckedChanged += new System.EventHandler(this.mnuViewSnapToObjects_CheckedChanged);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(302, 6);
            // 
            // mnuViewToolpathFilter
            // 
            this.mnuViewToolpathFilter.Name = "mnuViewToolpathFilter";
            this.mnuViewToolpathFilter.ShortcutKeyDisplayString = "Ctrl+F";
            this.mnuViewToolpathFilter.Size = new System.Drawing.Size(305, 30);
            this.mnuViewToolpathFilter.Text = "Toolpath view filter";
            this.mnuViewToolpathFilter.Click += new System.EventHandler(this.mnuViewToolpathFilter_Click);
            // 
            // transformToolStripMenuItem
            // 
            this.transformToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTransformTranslate,
            this.mnuTransformScale,
            this.mnuTransformRotate,
            this.mnuTransformAlign,
            this.mnuTransformMirror,
            this.mnuTransformCustom,
            this.mnuTransformArrayCopy,
            this.mnuTransformPolarArray,
            this.mnuTransformCenterExtents,
            this.mnuTransformCenterPoints,
            this.mnuTransformationsApply});
            this.transformToolStripMenuItem.Name = "transformToolStripMenuItem";
            this.transformToolStripMenuItem.Size = new System.Drawing.Size(341, 30);
            this.transformToolStripMenuItem.Text = "Transform";
            // 
            // mnuTransformTranslate
            // 
            this.mnuTransformTranslate.Name = "mnuTransformTranslate";
            this.mnuTransformTranslate.ShortcutKeyDisplayString = "Ctrl+M";
            this.mnuTransformTranslate.Size = new System.Drawing.Size(275, 30);
            this.mnuTransformTranslate.Text = "Move";
            this.mnuTransformTranslate.Click += new System.EventHandler(this.mnuTransformTranslate_Click);
            // 
            // mnuTransformScale
            // 
            this.mnuTransformScale.Name = "mnuTransformScale";
            this.mnuTransformScale.ShortcutKeyDisplayString = "Ctrl+E";
            this.mnuTransformScale.Size = new System.Drawing.Size(275, 30);
            this.mnuTransformScale.Text = "Resize";
            this.mnuTransformScale.Click += new System.EventHandler(this.mnuTransformScale_Click);
            // 
            // mnuTransformRotate
            // 
            this.mnuTransformRotate.Name = "mnuTransformRotate";
            this.mnuTransformRotate.ShortcutKeyDisplayString = "Ctrl+R";
            this.mnuTransformRotate.Size = new System.Drawing.Size(275, 30);
            this.mnuTransformRotate.Text = "Rotate";
            this.mnuTransformRotate.Click += new System.EventHandler(this.mnuTransformRotate_Click);
            // 
            // mnuTransformAlign
            // 
            this.mnuTransformAlign.Name = "mnuTransformAlign";
            this.mnuTransformAlign.ShortcutKeyDisplayString = "Ctrl+L";
            this.mnuTransformAlign.Size = new System.Drawing.Size(275, 30);
            this.mnuTransformAlign.Text = "Align";
            this.mnuTransformAlign.Click += new System.EventHandler(this.mnuTransformAlign_Click);
            // 
            // mnuTransformMirror
            // 
            this.mnuTransformMirror.Name = "mnuTransformMirror";
            this.mnuTransformMirror.Size = new System.Drawing.Size(275, 30);
            this.mnuTransformMirror.Text = "Mirror";
            this.mnuTransformMirror.Click += new System.EventHandler(this.mnuTransformMirror_Click);
            // 
            // mnuTransformCustom
            // 
            this.mnuTransformCustom.Enabled = false;
            this.mnuTransformCustom.Name = "mnuTransformCustom";
            this.mnuTransformCustom.Size = new System.Drawing.Size(275, 30);
            this.mnuTransformCustom.Text = "Custom";
            this.mnuTransformCustom.Visible = false;
            // 
            // mnuTransformArrayCopy
            // 
            this.mnuTransformArrayCopy.Name = "mnuTransformArrayCopy";
            this.mnuTransformArrayCopy.Size = new System.Drawing.Size(275, 30);
            this.mnuTransformArrayCopy.Text = "Array Copy";
            this.mnuTransformArrayCopy.Click += new System.EventHandler(this.mnuTransformArrayCopy_Click);
            // 
            // mnuTransformPolarArray
            // 
            this.mnuTransformPolarArray.Name = "mnuTransformPolarArray";
            this.mnuTransformPolarArray.Size = new System.Drawing.Size(275, 30);
            this.mnuTransformPolarArray.Text = "Polar Array Copy";
            this.mnuTransformPolarArray.Click += new System.EventHandler(this.mnuTransformPolarArray_Click);
            // 
            // mnuTransformCenterExtents
            // 
            this.mnuTransformCenterExtents.Name = "mnuTransformCenterExtents";
            this.mnuTransformCenterExtents.Size = new System.Drawing.Size(275, 30);
            this.mnuTransformCenterExtents.Text = "Center (Extents)";
            this.mnuTransformCenterExtents.Click += new System.EventHandler(this.mnuTransformCenterExtents_Click);
            // 
            // mnuTransformCenterPoints
            // 
            this.mnuTransformCenterPoints.Name = "mnuTransformCenterPoints";
            this.mnuTransformCenterPoints.Size = new System.Drawing.Size(275, 30);
            this.mnuTransformCenterPoints.Text = "Center (Of Points)";
            this.mnuTransformCenterPoints.Click += new System.EventHandler(this.mnuTransformCenterPoints_Click);
            // 
            // mnuTransformationsApply
            // 
            this.mnuTransformationsApply.Name = "mnuTransformationsApply";
            this.mnuTransformationsApply.Size = new System.Drawing.Size(275, 30);
            this.mnuTransformationsApply.Text = "Apply Transformations";
            this.mnuTransformationsApply.Click += new System.EventHandler(this.mnuTransformationsApply_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditExplode,
            this.mnuEditJoin,
            this.mnuEditOffset,
            this.mnuEditOpenOffset,
            this.mnuEditUnion,
            this.mnuEditSubtract,
            this.mnuEditIntersection,
            this.mnuEditTrim,
            this.mnuEditFillet,
            this.mnuEditIntersectionPoints,
            this.mnuEditBreakAtIntersections,
            this.toolStripMenuItem1,
            this.mnuConvertTo});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(341, 30);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // mnuEditExplode
            // 
            this.mnuEditExplode.Name = "mnuEditExplode";
            this.mnuEditExplode.Size = new System.Drawing.Size(325, 30);
            this.mnuEditExplode.Text = "Explode";
            this.mnuEditExplode.Click += new System.EventHandler(this.mnuEditExplode_Click);
            // 
            // mnuEditJoin
            // 
            this.mnuEditJoin.Name = "mnuEditJoin";
            this.mnuEditJoin.ShortcutKeyDisplayString = "Ctrl+J";
            this.mnuEditJoin.Size = new System.Drawing.Size(325, 30);
            this.mnuEditJoin.Text = "Join";
            this.mnuEditJoin.Click += new System.EventHandler(this.mnuEditJoin_Click);
            // 
            // mnuEditOffset
            // 
            this.mnuEditOffset.Name = "mnuEditOffset";
            this.mnuEditOffset.Size = new System.Drawing.Size(325, 30);
            this.mnuEditOffset.Text = "Offset";
            this.mnuEditOffset.Click += new System.EventHandler(this.mnuEditOffset_Click);
            // 
            // mnuEditOpenOffset
            // 
            this.mnuEditOpenOffset.Name = "mnuEditOpenOffset";
            this.mnuEditOpenOffset.Size = new System.Drawing.Size(325, 30);
            this.mnuEditOpenOffset.Text = "Open Offset";
            this.mnuEditOpenOffset.Click += new System.EventHandler(this.mnuEditOpenOffset_Click);
            // 
            // mnuEditUnion
            // 
            this.mnuEditUnion.Name = "mnuEditUnion";
            this.mnuEditUnion.ShortcutKeyDisplayString = "Ctrl+U";
            this.mnuEditUnion.Size = new System.Drawing.Size(325, 30);
            this.mnuEditUnion.Text = "Union";
            this.mnuEditUnion.Click += new System.EventHandler(this.mnuEditUnion_Click);
            // 
            // mnuEditSubtract
            // 
            this.mnuEditSubtract.Name = "mnuEditSubtract";
            this.mnuEditSubtract.Size = new System.Drawing.Size(325, 30);
            this.mnuEditSubtract.Text = "Subtract";
            this.mnuEditSubtract.Click += new System.EventHandler(this.mnuEditSubtract_Click);
            // 
            // mnuEditIntersection
            // 
            this.mnuEditIntersection.Name = "mnuEditIntersection";
            this.mnuEditIntersection.Size = new System.Drawing.Size(325, 30);
            this.mnuEditIntersection.Text = "Intersection";
            this.mnuEditIntersection.Click += new System.EventHandler(this.mnuEditIntersection_Click);
            // 
            // mnuEditTrim
            // 
            this.mnuEditTrim.Name = "mnuEditTrim";
            this.mnuEditTrim.Size = new System.Drawing.Size(325, 30);
            this.mnuEditTrim.Text = "Trim";
            this.mnuEditTrim.Click += new System.EventHandler(this.mnuEditTrim_Click);
            // 
            // mnuEditFillet
            // 
            this.mnuEditFillet.Name = "mnuEditFillet";
            this.mnuEditFillet.Size = new System.Drawing.Size(325, 30);
            this.mnuEditFillet.Text = "Fillet";
            this.mnuEditFillet.Click += new System.EventHandler(this.mnuEditFillet_Click);
            // 
            // mnuEditIntersectionPoints
            // 
            this.mnuEditIntersectionPoints.Name = "mnuEditIntersectionPoints";
            this.mnuEditIntersectionPoints.Size = new System.Drawing.Size(325, 30);
            this.mnuEditIntersectionPoints.Text = "Intersection Points";
            this.mnuEditIntersectionPoints.Click += new System.EventHandler(this.mnuEditIntersectionPoints_Click);
            // 
            // mnuEditBreakAtIntersections
            // 
            this.mnuEditBreakAtIntersections.Name = "mnuEditBreakAtIntersections";
            this.mnuEditBreakAtIntersections.ShortcutKeyDisplayString = "Ctrl+B";
            this.mnuEditBreakAtIntersections.Size = new System.Drawing.Size(325, 30);
            this.mnuEditBreakAtIntersections.Text = "Break at Intersections";
            this.mnuEditBreakAtIntersections.Click += new System.EventHandler(this.mnuEditBreakAtIntersections_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(322, 6);
            // 
            // mnuConvertTo
            // 
            this.mnuConvertTo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConvertToPolylines,
            this.mnuConvertToRegion});
            this.mnuConvertTo.Name = "mnuConvertTo";
            this.mnuConvertTo.Size = new System.Drawing.Size(325, 30);
            this.mnuConvertTo.Text = "Convert To";
            // 
            // mnuConvertToPolylines
            // 
            this.mnuConvertToPolylines.Image = global::ElroBex.CAD.Properties.Resources.poly;
            this.mnuConvertToPolylines.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuConvertToPolylines.Name = "mnuConvertToPolylines";
            this.mnuConvertToPolylines.ShortcutKeyDisplayString = "Ctrl+P";
            this.mnuConvertToPolylines.Size = new System.Drawing.Size(217, 30);
            this.mnuConvertToPolylines.Text = "Polyline";
            this.mnuConvertToPolylines.Click += new System.EventHandler(this.mnuConvertToPolylines_Click);
            // 
            // mnuConvertToRegion
            // 
            this.mnuConvertToRegion.Image = global::ElroBex.CAD.Properties.Resources.region;
            this.mnuConvertToRegion.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuConvertToRegion.Name = "mnuConvertToRegion";
            this.mnuConvertToRegion.ShortcutKeyDisplayString = "Ctrl+I";
            this.mnuConvertToRegion.Size = new System.Drawing.Size(217, 30);
            this.mnuConvertToRegion.Text = "Region";
            this.mnuConvertToRegion.Click += new System.EventHandler(this.mnuConvertToRegion_Click);
            // 
            // mnuDraw
            // 
            this.mnuDraw.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDrawPolyline,
            this.mnuDrawCircle,
            this.mnuDrawPoints,
            this.mnuDrawRectangle,
            this.mnuDrawText,
            this.mnuDrawArc,
            this.mnuDrawMore,
            this.toolStripMenuItem34,
            this.surfaceToolStripMenuItem,
            this.mnuInsertPoints,
            this.mnuDrawFill});
            this.mnuDraw.Name = "mnuDraw";
            this.mnuDraw.Size = new System.Drawing.Size(341, 30);
            this.mnuDraw.Text = "Draw";
            // 
            // mnuDrawPolyline
            // 
            this.mnuDrawPolyline.Image = global::ElroBex.CAD.Properties.Resources.poly;
            this.mnuDrawPolyline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuDrawPolyline.Name = "mnuDrawPolyline";
            this.mnuDrawPolyline.ShortcutKeyDisplayString = "P";
            this.mnuDrawPolyline.Size = new System.Drawing.Size(195, 30);
            this.mnuDrawPolyline.Text = "Polyline";
            this.mnuDrawPolyline.Click += new System.EventHandler(this.mnuDrawPolyline_Click);
            // 
            // mnuDrawCircle
            // 
            this.mnuDrawCircle.Image = global::ElroBex.CAD.Properties.Resources.circle;
            this.mnuDrawCircle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuDrawCircle.Name = "mnuDrawCircle";
            this.mnuDrawCircle.ShortcutKeyDisplayString = "C";
            this.mnuDrawCircle.Size = new System.Drawing.Size(195, 30);
            this.mnuDrawCircle.Text = "Circle";
            this.mnuDrawCircle.Click += new System.EventHandler(this.mnuDrawCircle_Click);
            // 
            // mnuDrawPoints
            // 
            this.mnuDrawPoints.Image = global::ElroBex.CAD.Properties.Resources.points;
            this.mnuDrawPoints.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuDrawPoints.Name = "mnuDrawPoints";
            this.mnuDrawPoints.ShortcutKeyDisplayString = "D";
            this.mnuDrawPoints.Size = new System.Drawing.Size(195, 30);
            this.mnuDrawPoints.Text = "Points";
            this.mnuDrawPoints.Click += new System.EventHandler(this.mnuDrawPoints_Click);
            // 
            // mnuDrawRectangle
            // 
            this.mnuDrawRectangle.Image = global::ElroBex.CAD.Properties.Resources.square;
            this.mnuDrawRectangle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuDrawRectangle.Name = "mnuDrawRectangle";
            this.mnuDrawRectangle.ShortcutKeyDisplayString = "R";
            this.mnuDrawRectangle.Size = new System.Drawing.Size(195, 30);
            this.mnuDrawRectangle.Text = "Rectangle";
            this.mnuDrawRectangle.Click += new System.EventHandler(this.mnuDrawRectangle_Click);
            // 
            // mnuDrawText
            // 
            this.mnuDrawText.Image = global::ElroBex.CAD.Properties.Resources.text;
            this.mnuDrawText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuDrawText.Name = "mnuDrawText";
            this.mnuDrawText.ShortcutKeyDisplayString = "T";
            this.mnuDrawText.Size = new System.Drawing.Size(195, 30);
            this.mnuDrawText.Text = "Text";
            this.mnuDrawText.Click += new System.EventHandler(this.mnuDrawText_Click);
            // 
            // mnuDrawArc
            // 
            this.mnuDrawArc.Image = global::ElroBex.CAD.Properties.Resources.arc;
            this.mnuDrawArc.Name = "mnuDrawArc";
            this.mnuDrawArc.ShortcutKeyDisplayString = "A";
            this.mnuDrawArc.Size = new System.Drawing.Size(195, 30);
            this.mnuDrawArc.Text = "Arc";
            this.mnuDrawArc.Click += new System.EventHandler(this.mnuDrawArc_Click);
            // 
            // mnuDrawMore
            // 
            this.mnuDrawMore.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDrawTangent,
            this.mnuDrawFlatSpiral,
            this.mnuDrawSpiralPath,
            this.mnuDrawTrochoidalPath,
            this.mnuDrawEllipse});
            this.mnuDrawMore.Name = "mnuDrawMore";
            this.mnuDrawMore.Size = new System.Drawing.Size(195, 30);
            this.mnuDrawMore.Text = "More...";
            // 
            // mnuDrawTangent
            // 
            this.mnuDrawTangent.Name = "mnuDrawTangent";
            this.mnuDrawTangent.Size = new System.Drawing.Size(216, 30);
            this.mnuDrawTangent.Text = "Tangent";
            this.mnuDrawTangent.Click += new System.EventHandler(this.mnuDrawTangent_Click);
            // 
            // mnuDrawFlatSpiral
            // 
            this.mnuDrawFlatSpiral.Name = "mnuDrawFlatSpiral";
            this.mnuDrawFlatSpiral.Size = new System.Drawing.Size(216, 30);
            this.mnuDrawFlatSpiral.Text = "Flat Spiral";
            this.mnuDrawFlatSpiral.Click += new System.EventHandler(this.mnuDrawFlatSpiral_Click);
            // 
            // mnuDrawSpiralPath
            // 
            this.mnuDrawSpiralPath.Name = "mnuDrawSpiralPath";
            this.mnuDrawSpiralPath.Size = new System.Drawing.Size(216, 30);
            this.mnuDrawSpiralPath.Text = "Spiral Path";
            this.mnuDrawSpiralPath.Click += new System.EventHandler(this.mnuDrawSpiralPath_Click);
            // 
            // mnuDrawTrochoidalPath
            // 
            this.mnuDrawTrochoidalPath.Name = "mnuDrawTrochoidalPath";
            this.mnuDrawTrochoidalPath.Size = new System.Drawing.Size(216, 30);
            this.mnuDrawTrochoidalPath.Text = "Trochoidal Path";
            this.mnuDrawTrochoidalPath.Click += new System.EventHandler(this.mnuDrawTrochoidalPath_Click);
            // 
            // mnuDrawEllipse
            // 
            this.mnuDrawEllipse.Name = "mnuDrawEllipse";
            this.mnuDrawEllipse.Size = new System.Drawing.Size(216, 30);
            this.mnuDrawEllipse.Text = "Ellipse";
            this.mnuDrawEllipse.Click += new System.EventHandler(this.mnuDrawEllipse_Click);
            // 
            // toolStripMenuItem34
            // 
            this.toolStripMenuItem34.Name = "toolStripMenuItem34";
            this.toolStripMenuItem34.Size = new System.Drawing.Size(192, 6);
            // 
            // surfaceToolStripMenuItem
            // 
            this.surfaceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInsertSurfaceFromMeshFile,
            this.mnuInsertSurfaceFromBitmap,
            this.mnuInsertSurfaceFromTextFile,
            this.mnu3DExtrude,
            this.mnu3DExtrudeSolid,
            this.mnu3DFill});
            this.surfaceToolStripMenuItem.Name = "surfaceToolStripMenuItem";
            this.surfaceToolStripMenuItem.Size = new System.Drawing.Size(195, 30);
            this.surfaceToolStripMenuItem.Text = "Surface";
            // 
            // mnuInsertSurfaceFromMeshFile
            // 
            this.mnuInsertSurfaceFromMeshFile.Name = "mnuInsertSurfaceFromMeshFile";
            this.mnuInsertSurfaceFromMeshFile.Size = new System.Drawing.Size(217, 30);
            this.mnuInsertSurfaceFromMeshFile.Text = "From Mesh File";
            this.mnuInsertSurfaceFromMeshFile.Click += new System.EventHandler(this.mnuInsertSurfaceFromMeshFile_Click);
            // 
            // mnuInsertSurfaceFromBitmap
            // 
            this.mnuInsertSurfaceFromBitmap.Name = "mnuInsertSurfaceFromBitmap";
            this.mnuInsertSurfaceFromBitmap.Size = new System.Drawing.Size(217, 30);
            this.mnuInsertSurfaceFromBitmap.Text = "From Bitmap";
            this.mnuInsertSurfaceFromBitmap.Click += new System.EventHandler(this.mnuInsertSurfaceFromBitmap_Click);
            // 
            // mnuInsertSurfaceFromTextFile
            // 
            this.mnuInsertSurfaceFromTextFile.Name = "mnuInsertSurfaceFromTextFile";
            this.mnuInsertSurfaceFromTextFile.Size = new System.Drawing.Size(217, 30);
            this.mnuInsertSurfaceFromTextFile.Text = "From Text File";
            this.mnuInsertSurfaceFromTextFile.Click += new System.EventHandler(this.mnuInsertSurfaceFromTextFile_Click);
            // 
            // mnu3DExtrude
            // 
            this.mnu3DExtrude.Name = "mnu3DExtrude";
            this.mnu3DExtrude.Size = new System.Drawing.Size(217, 30);
            this.mnu3DExtrude.Text = "Extrude";
            this.mnu3DExtrude.Click += new System.EventHandler(this.mnu3DExtrude_Click);
            // 
            // mnu3DExtrudeSolid
            // 
            this.mnu3DExtrudeSolid.Name = "mnu3DExtrudeSolid";
            this.mnu3DExtrudeSolid.Size = new System.Drawing.Size(217, 30);
            this.mnu3DExtrudeSolid.Text = "Extrude Solid";
            this.mnu3DExtrudeSolid.Click += new System.EventHandler(this.mnu3DExtrudeSolid_Click);
            // 
            // mnu3DFill
            // 
            this.mnu3DFill.Name = "mnu3DFill";
            this.mnu3DFill.Size = new System.Drawing.Size(217, 30);
            this.mnu3DFill.Text = "Fill";
            this.mnu3DFill.Click += new System.EventHandler(this.mnu3DFill_Click);
            // 
            // mnuInsertPoints
            // 
            this.mnuInsertPoints.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInsertPointsDivide,
            this.mnuInsertPointsStep,
            this.mnuInsertPointsFill,
            this.mnuInsertPointsFillOffset,
            this.mnuInsertPointsCenters,
            this.mnuInsertPointsExtents,
            this.mnuInsertPointsFromTextFile});
            this.mnuInsertPoints.Name = "mnuInsertPoints";
            this.mnuInsertPoints.Size = new System.Drawing.Size(195, 30);
            this.mnuInsertPoints.Text = "Points";
            // 
            // mnuInsertPointsDivide
            // 
            this.mnuInsertPointsDivide.Name = "mnuInsertPointsDivide";
            this.mnuInsertPointsDivide.Size = new System.Drawing.Size(279, 30);
            this.mnuInsertPointsDivide.Text = "Divide Geometry";
            this.mnuInsertPointsDivide.Click += new System.EventHandler(this.mnuInsertPointsDivide_Click);
            // 
            // mnuInsertPointsStep
            // 
            this.mnuInsertPointsStep.Name = "mnuInsertPointsStep";
            this.mnuInsertPointsStep.Size = new System.Drawing.Size(279, 30);
            this.mnuInsertPointsStep.Text = "Step Around Geometry";
            this.mnuInsertPointsStep.Click += new System.EventHandler(this.mnuInsertPointsStep_Click);
            // 
            // mnuInsertPointsFill
            // 
            this.mnuInsertPointsFill.Name = "mnuInsertPointsFill";
            this.mnuInsertPointsFill.Size = new System.Drawing.Size(279, 30);
            this.mnuInsertPointsFill.Text = "Fill Geometry";
            this.mnuInsertPointsFill.Click += new System.EventHandler(this.mnuInsertPointsFill_Click);
            // 
            // mnuInsertPointsFillOffset
            // 
            this.mnuInsertPointsFillOffset.Name = "mnuInsertPointsFillOffset";
            this.mnuInsertPointsFillOffset.Size = new System.Drawing.Size(279, 30);
            this.mnuInsertPointsFillOffset.Text = "Offset Fill Geometry";
            this.mnuInsertPointsFillOffset.Click += new System.EventHandler(this.mnuInsertPointsFillOffset_Click);
            // 
            // mnuInsertPointsCenters
            // 
            this.mnuInsertPointsCenters.Name = "mnuInsertPointsCenters";
            this.mnuInsertPointsCenters.Size = new System.Drawing.Size(279, 30);
            this.mnuInsertPointsCenters.Text = "Centers";
            this.mnuInsertPointsCenters.Click += new System.EventHandler(this.mnuInsertPointsCenters_Click);
            // 
            // mnuInsertPointsExtents
            // 
            this.mnuInsertPointsExtents.Name = "mnuInsertPointsExtents";
            this.mnuInsertPointsExtents.Size = new System.Drawing.Size(279, 30);
            this.mnuInsertPointsExtents.Text = "Extents";
            this.mnuInsertPointsExtents.Click += new System.EventHandler(this.mnuInsertPointsExtents_Click);
            // 
            // mnuInsertPointsFromTextFile
            // 
            this.mnuInsertPointsFromTextFile.Name = "mnuInsertPointsFromTextFile";
            this.mnuInsertPointsFromTextFile.Size = new System.Drawing.Size(279, 30);
            this.mnuInsertPointsFromTextFile.Text = "From Text File";
            this.mnuInsertPointsFromTextFile.Click += new System.EventHandler(this.mnuInsertPointsFromTextFile_Click);
            // 
            // mnuDrawFill
            // 
            this.mnuDrawFill.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDrawFillInsideOffsets,
            this.mnuDrawFillOutsideOffsets,
            this.mnuDrawFillInsideOutsideOffsets,
            this.mnuDrawFillHorizontalHatch,
            this.mnuDrawFillVerticalHatch});
            this.mnuDrawFill.Name = "mnuDrawFill";
            this.mnuDrawFill.Size = new System.Drawing.Size(195, 30);
            this.mnuDrawFill.Text = "Fill Region";
            // 
            // mnuDrawFillInsideOffsets
            // 
            this.mnuDrawFillInsideOffsets.Name = "mnuDrawFillInsideOffsets";
            this.mnuDrawFillInsideOffsets.Size = new System.Drawing.Size(289, 30);
            this.mnuDrawFillInsideOffsets.Text = "Inside Offsets";
            this.mnuDrawFillInsideOffsets.Click += new System.EventHandler(this.mnuDrawFillInsideOffsets_Click);
            // 
            // mnuDrawFillOutsideOffsets
            // 
            this.mnuDrawFillOutsideOffsets.Name = "mnuDrawFillOutsideOffsets";
            this.mnuDrawFillOutsideOffsets.Size = new System.Drawing.Size(289, 30);
            this.mnuDrawFillOutsideOffsets.Text = "Outside Offsets";
            this.mnuDrawFillOutsideOffsets.Click += new System.EventHandler(this.mnuDrawFillOutsideOffsets_Click);
            // 
            // mnuDrawFillInsideOutsideOffsets
            // 
            this.mnuDrawFillInsideOutsideOffsets.Name = "mnuDrawFillInsideOutsideOffsets";
            this.mnuDrawFillInsideOutsideOffsets.Size = new System.Drawing.Size(289, 30);
            this.mnuDrawFillInsideOutsideOffsets.Text = "Inside + Outside Offsets";
            this.mnuDrawFillInsideOutsideOffsets.Click += new System.EventHandler(this.mnuDrawFillInsideOutsideOffsets_Click);
            // 
            // mnuDrawFillHorizontalHatch
            // 
            this.mnuDrawFillHorizontalHatch.Name = "mnuDrawFillHorizontalHatch";
            this.mnuDrawFillHorizontalHatch.Size = new System.Drawing.Size(289, 30);
            this.mnuDrawFillHorizontalHatch.Text = "Horizontal Hatch";
            this.mnuDrawFillHorizontalHatch.Click += new System.EventHandler(this.mnuDrawFillHorizontalHatch_Click);
            // 
            // mnuDrawFillVerticalHatch
            // 
            this.mnuDrawFillVerticalHatch.Name = "mnuDrawFillVerticalHatch";
            this.mnuDrawFillVerticalHatch.Size = new System.Drawing.Size(289, 30);
            this.mnuDrawFillVerticalHatch.Text = "Vertical Hatch";
            this.mnuDrawFillVerticalHatch.Click += new System.EventHandler(this.mnuDrawFillVerticalHatch_Click);
            // 
            // machineToolStripMenuItem
            // 
            this.machineToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCAMProfile,
            this.mnuCAMPocket,
            this.mnuCAMEngrave,
            this.mnuCAM3DSurface,
            this.mnuCAMDrill,
            this.toolStripSeparator1,
            this.mnuCAMGenerateToolpaths,
            this.mnuCAMProduceGCode});
            this.machineToolStripMenuItem.Name = "machineToolStripMenuItem";
            this.machineToolStripMenuItem.Size = new System.Drawing.Size(341, 30);
            this.machineToolStripMenuItem.Text = "Machining";
            // 
            // mnuCAMProfile
            // 
            this.mnuCAMProfile.Image = global::ElroBex.CAD.Properties.Resources.cam_profile;
            this.mnuCAMProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuCAMProfile.Name = "mnuCAMProfile";
            this.mnuCAMProfile.Size = new System.Drawing.Size(307, 30);
            this.mnuCAMProfile.Text = "Profile";
            this.mnuCAMProfile.Click += new System.EventHandler(this.mnuCAMProfile_Click);
            // 
            // mnuCAMPocket
            // 
            this.mnuCAMPocket.Image = global::ElroBex.CAD.Properties.Resources.cam_pocket;
            this.mnuCAMPocket.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuCAMPocket.Name = "mnuCAMPocket";
            this.mnuCAMPocket.Size = new System.Drawing.Size(307, 30);
            this.mnuCAMPocket.Text = "Pocket";
            this.mnuCAMPocket.Click += new System.EventHandler(this.mnuCAMPocket_Click);
            // 
            // mnuCAMEngrave
            // 
            this.mnuCAMEngrave.Image = global::ElroBex.CAD.Properties.Resources.cam_engrave;
            this.mnuCAMEngrave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuCAMEngrave.Name = "mnuCAMEngrave";
            this.mnuCAMEngrave.Size = new System.Drawing.Size(307, 30);
            this.mnuCAMEngrave.Text = "Engrave";
            this.mnuCAMEngrave.Click += new System.EventHandler(this.mnuCAMEngrave_Click);
            // 
            // mnuCAM3DSurface
            // 
            this.mnuCAM3DSurface.Image = global::ElroBex.CAD.Properties.Resources.cam_3dsurface;
            this.mnuCAM3DSurface.Name = "mnuCAM3DSurface";
            this.mnuCAM3DSurface.Size = new System.Drawing.Size(307, 30);
            this.mnuCAM3DSurface.Text = "3D Profile";
            this.mnuCAM3DSurface.Click += new System.EventHandler(this.mnuCAM3DSurface_Click);
            // 
            // mnuCAMDrill
            // 
            this.mnuCAMDrill.Image = global::ElroBex.CAD.Properties.Resources.cam_drill;
            this.mnuCAMDrill.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuCAMDrill.Name = "mnuCAMDrill";
            this.mnuCAMDrill.Size = new System.Drawing.Size(307, 30);
            this.mnuCAMDrill.Text = "Drill";
            this.mnuCAMDrill.Click += new System.EventHandler(this.mnuCAMDrill_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(304, 6);
            // 
            // mnuCAMGenerateToolpaths
            // 
            this.mnuCAMGenerateToolpaths.Name = "mnuCAMGenerateToolpaths";
            this.mnuCAMGenerateToolpaths.ShortcutKeyDisplayString = "Ctrl+T";
            this.mnuCAMGenerateToolpaths.Size = new System.Drawing.Size(307, 30);
            this.mnuCAMGenerateToolpaths.Text = "Generate toolpaths";
            this.mnuCAMGenerateToolpaths.Click += new System.EventHandler(this.mnuCAMGenerateToolpaths_Click);
            // 
            // mnuCAMProduceGCode
            // 
            this.mnuCAMProduceGCode.Name = "mnuCAMProduceGCode";
            this.mnuCAMProduceGCode.ShortcutKeyDisplayString = "Ctrl+W";
            this.mnuCAMProduceGCode.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Control)));
            this.mnuCAMProduceGCode.Size = new System.Drawing.Size(307, 30);
            this.mnuCAMProduceGCode.Text = "Produce gcode";
            this.mnuCAMProduceGCode.Click += new System.EventHandler(this.mnuCAMProduceGCode_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(338, 6);
            // 
            // mnuSelectAll
            // 
            this.mnuSelectAll.Name = "mnuSelectAll";
            this.mnuSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
            this.mnuSelectAll.Size = new System.Drawing.Size(341, 30);
            this.mnuSelectAll.Text = "Select All";
            this.mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
            // 
            // mnuSelectAllOnLayer
            // 
            this.mnuSelectAllOnLayer.Name = "mnuSelectAllOnLayer";
            this.mnuSelectAllOnLayer.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.mnuSelectAllOnLayer.Size = new System.Drawing.Size(341, 30);
            this.mnuSelectAllOnLayer.Text = "Select All On Layer";
            this.mnuSelectAllOnLayer.Click += new System.EventHandler(this.mnuSelectAllOnLayer_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(338, 6);
            // 
            // mnuEditCut
            // 
            this.mnuEditCut.Name = "mnuEditCut";
            this.mnuEditCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.mnuEditCut.Size = new System.Drawing.Size(341, 30);
            this.mnuEditCut.Text = "Cut";
            this.mnuEditCut.Click += new System.EventHandler(this.mnuEditCut_Click);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.mnuCopy.Size = new System.Drawing.Size(341, 30);
            this.mnuCopy.Text = "Copy";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuPaste
            // 
            this.mnuPaste.Name = "mnuPaste";
            this.mnuPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuPaste.Size = new System.Drawing.Size(341, 30);
            this.mnuPaste.Text = "Paste";
            this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(338, 6);
            // 
            // mnuUndo
            // 
            this.mnuUndo.Name = "mnuUndo";
            this.mnuUndo.ShortcutKeyDisplayString = "Ctrl+Z";
            this.mnuUndo.Size = new System.Drawing.Size(341, 30);
            this.mnuUndo.Text = "Undo";
            this.mnuUndo.Click += new System.EventHandler(this.mnuUndo_Click);
            // 
            // mnuRedo
            // 
            this.mnuRedo.Name = "mnuRedo";
            this.mnuRedo.ShortcutKeyDisplayString = "Ctrl+Y";
            this.mnuRedo.Size = new System.Drawing.Size(341, 30);
            this.mnuRedo.Text = "Redo";
            this.mnuRedo.Click += new System.EventHandler(this.mnuRedo_Click);
            // 
            // PolylineContextMenu
            // 
            this.PolylineContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.PolylineContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPolyline});
            this.PolylineContextMenu.Name = "PolylineContextMenu";
            this.PolylineContextMenu.Size = new System.Drawing.Size(145, 34);
            // 
            // mnuPolyline
            // 
            this.mnuPolyline.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPolylineEdit,
            this.mnuPolylineReverse,
            this.mnuPolylineClean,
            this.mnuPolylineBreakAtPoints,
            this.mnuPolylineSetNewStart,
            this.mnuPolylineArcFit,
            this.mnuPolylineRemoveOverlaps,
            this.mnuPolylineRemoveArcs});
            this.mnuPolyline.Name = "mnuPolyline";
            this.mnuPolyline.Size = new System.Drawing.Size(144, 30);
            this.mnuPolyline.Text = "Polyline";
            // 
            // mnuPolylineEdit
            // 
            this.mnuPolylineEdit.Name = "mnuPolylineEdit";
            this.mnuPolylineEdit.Size = new System.Drawing.Size(247, 30);
            this.mnuPolylineEdit.Text = "Edit";
            this.mnuPolylineEdit.Click += new System.EventHandler(this.mnuPolylineEdit_Click);
            // 
            // mnuPolylineReverse
            // 
            this.mnuPolylineReverse.Name = "mnuPolylineReverse";
            this.mnuPolylineReverse.Size = new System.Drawing.Size(247, 30);
            this.mnuPolylineReverse.Text = "Reverse";
            this.mnuPolylineReverse.Click += new System.EventHandler(this.mnuPolylineReverse_Click);
            // 
            // mnuPolylineClean
            // 
            this.mnuPolylineClean.Name = "mnuPolylineClean";
            this.mnuPolylineClean.Size = new System.Drawing.Size(247, 30);
            this.mnuPolylineClean.Text = "Clean";
            this.mnuPolylineClean.Click += new System.EventHandler(this.mnuPolylineClean_Click);
            // 
            // mnuPolylineBreakAtPoints
            // 
            this.mnuPolylineBreakAtPoints.Name = "mnuPolylineBreakAtPoints";
            this.mnuPolylineBreakAtPoints.Size = new System.Drawing.Size(247, 30);
            this.mnuPolylineBreakAtPoints.Text = "Break At Points";
            this.mnuPolylineBreakAtPoints.Click += new System.EventHandler(this.mnuPolylineBreakAtPoints_Click);
            // 
            // mnuPolylineSetNewStart
            // 
            this.mnuPolylineSetNewStart.Name = "mnuPolylineSetNewStart";
            this.mnuPolylineSetNewStart.Size = new System.Drawing.Size(247, 30);
            this.mnuPolylineSetNewStart.Text = "Set New Start Point";
            this.mnuPolylineSetNewStart.Click += new System.EventHandler(this.mnuPolylineSetNewStart_Click);
            // 
            // mnuPolylineArcFit
            // 
            this.mnuPolylineArcFit.Name = "mnuPolylineArcFit";
            this.mnuPolylineArcFit.Size = new System.Drawing.Size(247, 30);
            this.mnuPolylineArcFit.Text = "Arc Fit";
            this.mnuPolylineArcFit.Click += new System.EventHandler(this.mnuPolylineArcFit_Click);
            // 
            // mnuPolylineRemoveOverlaps
            // 
            this.mnuPolylineRemoveOverlaps.Name = "mnuPolylineRemoveOverlaps";
            this.mnuPolylineRemoveOverlaps.Size = new System.Drawing.Size(247, 30);
            this.mnuPolylineRemoveOverlaps.Text = "Remove Overlaps";
            this.mnuPolylineRemoveOverlaps.Click += new System.EventHandler(this.mnuPolylineRemoveOverlaps_Click);
            // 
            // mnuPolylineRemoveArcs
            // 
            this.mnuPolylineRemoveArcs.Name = "mnuPolylineRemoveArcs";
            this.mnuPolylineRemoveArcs.Size = new System.Drawing.Size(247, 30);
            this.mnuPolylineRemoveArcs.Text = "Remove Arcs";
            this.mnuPolylineRemoveArcs.Click += new System.EventHandler(this.mnuPolylineRemoveArcs_Click);
            // 
            // HoldingTabContextMenu
            // 
            this.HoldingTabContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.HoldingTabContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.holdingTabsToolStripMenuItem});
            this.HoldingTabContextMenu.Name = "HoldingTabContextMenu";
            this.HoldingTabContextMenu.Size = new System.Drawing.Size(189, 34);
            // 
            // holdingTabsToolStripMenuItem
            // 
            this.holdingTabsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHoldingTabsAdd,
            this.mnuHoldingTabsRemove,
            this.mnuHoldingTabsAutoCalc});
            this.holdingTabsToolStripMenuItem.Name = "holdingTabsToolStripMenuItem";
            this.holdingTabsToolStripMenuItem.Size = new System.Drawing.Size(188, 30);
            this.holdingTabsToolStripMenuItem.Text = "Holding Tabs";
            // 
            // mnuHoldingTabsAdd
            // 
            this.mnuHoldingTabsAdd.Name = "mnuHoldingTabsAdd";
            this.mnuHoldingTabsAdd.Size = new System.Drawing.Size(192, 30);
            this.mnuHoldingTabsAdd.Text = "Add Tab";
            this.mnuHoldingTabsAdd.Click += new System.EventHandler(this.mnuHoldingTabsAdd_Click);
            // 
            // mnuHoldingTabsRemove
            // 
            this.mnuHoldingTabsRemove.Name = "mnuHoldingTabsRemove";
            this.mnuHoldingTabsRemove.Size = new System.Drawing.Size(192, 30);
            this.mnuHoldingTabsRemove.Text = "Remove Tab";
            this.mnuHoldingTabsRemove.Click += new System.EventHandler(this.mnuHoldingTabsRemove_Click);
            // 
            // mnuHoldingTabsAutoCalc
            // 
            this.mnuHoldingTabsAutoCalc.Name = "mnuHoldingTabsAutoCalc";
            this.mnuHoldingTabsAutoCalc.Size = new System.Drawing.Size(192, 30);
            this.mnuHoldingTabsAutoCalc.Text = "Autocalc";
            this.mnuHoldingTabsAutoCalc.Click += new System.EventHandler(this.mnuHoldingTabsAutoCalc_Click);
            // 
            // MachiningContextMenu
            // 
            this.MachiningContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.MachiningContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMachiningGenerateToolpaths,
            this.mnuMachiningProduceGCode,
            this.mnuMachiningBrowseGcode,
            this.mnuMachiningEditGcode,
            this.toolStripMenuItem4,
            this.mnuMachiningOrigin,
            this.mnuMachiningToolpathsToGeometry,
            this.toolStripMenuItem3,
            this.mnuMachiningNewPart,
            this.toolStripMenuItem32,
            this.mnuMachiningPaste});
            this.MachiningContextMenu.Name = "MachiningContextMenu";
            this.MachiningContextMenu.Size = new System.Drawing.Size(266, 262);
            // 
            // mnuMachiningGenerateToolpaths
            // 
            this.mnuMachiningGenerateToolpaths.Name = "mnuMachiningGenerateToolpaths";
            this.mnuMachiningGenerateToolpaths.Size = new System.Drawing.Size(265, 30);
            this.mnuMachiningGenerateToolpaths.Text = "Generate toolpaths";
            this.mnuMachiningGenerateToolpaths.Click += new System.EventHandler(this.mnuMachiningGenerateToolpaths_Click);
            // 
            // mnuMachiningProduceGCode
            // 
            this.mnuMachiningProduceGCode.Name = "mnuMachiningProduceGCode";
            this.mnuMachiningProduceGCode.Size = new System.Drawing.Size(265, 30);
            this.mnuMachiningProduceGCode.Text = "Produce gcode";
            this.mnuMachiningProduceGCode.Click += new System.EventHandler(this.mnuMachiningProduceGCode_Click);
            // 
            // mnuMachiningBrowseGcode
            // 
            this.mnuMachiningBrowseGcode.Name = "mnuMachiningBrowseGcode";
            this.mnuMachiningBrowseGcode.Size = new System.Drawing.Size(265, 30);
            this.mnuMachiningBrowseGcode.Text = "Browse gcode folder";
            this.mnuMachiningBrowseGcode.Click += new System.EventHandler(this.mnuMachiningBrowseGcode_Click);
            // 
            // mnuMachiningEditGcode
            // 
            this.mnuMachiningEditGcode.Name = "mnuMachiningEditGcode";
            this.mnuMachiningEditGcode.Size = new System.Drawing.Size(265, 30);
            this.mnuMachiningEditGcode.Text = "Edit gcode";
            this.mnuMachiningEditGcode.Click += new System.EventHandler(this.mnuMachiningEditGcode_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(262, 6);
            // 
            // mnuMachiningOrigin
            // 
            this.mnuMachiningOrigin.Name = "mnuMachiningOrigin";
            this.mnuMachiningOrigin.Size = new System.Drawing.Size(265, 30);
            this.mnuMachiningOrigin.Text = "Set machining origin";
            this.mnuMachiningOrigin.Click += new System.EventHandler(this.mnuMachiningOrigin_Click);
            // 
            // mnuMachiningToolpathsToGeometry
            // 
            this.mnuMachiningToolpathsToGeometry.Name = "mnuMachiningToolpathsToGeometry";
            this.mnuMachiningToolpathsToGeometry.Size = new System.Drawing.Size(265, 30);
            this.mnuMachiningToolpathsToGeometry.Text = "Toolpaths to geometry";
            this.mnuMachiningToolpathsToGeometry.Click += new System.EventHandler(this.mnuMachiningToolpathsToGeometry_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(262, 6);
            // 
            // mnuMachiningNewPart
            // 
            this.mnuMachiningNewPart.Name = "mnuMachiningNewPart";
            this.mnuMachiningNewPart.Size = new System.Drawing.Size(265, 30);
            this.mnuMachiningNewPart.Text = "New part";
            this.mnuMachiningNewPart.Click += new System.EventHandler(this.mnuMachiningNewPart_Click);
            // 
            // toolStripMenuItem32
            // 
            this.toolStripMenuItem32.Name = "toolStripMenuItem32";
            this.toolStripMenuItem32.Size = new System.Drawing.Size(262, 6);
            // 
            // mnuMachiningPaste
            // 
            this.mnuMachiningPaste.Name = "mnuMachiningPaste";
            this.mnuMachiningPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuMachiningPaste.Size = new System.Drawing.Size(265, 30);
            this.mnuMachiningPaste.Text = "Paste";
            this.mnuMachiningPaste.Click += new System.EventHandler(this.mnuPaste_Click);
            // 
            // PartContextMenu
            // 
            this.PartContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.PartContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPartGenerateToolpaths,
            this.mnuPartProduceGCode,
            this.mnuPartExportToolpaths,
            this.toolStripMenuItem5,
            this.mnuPartMachiningOrigin,
            this.mnuPartToolpathsToGeometry,
            this.mnuPartNextToPointList,
            this.toolStripMenuItem6,
            this.mnuPartNewPart,
            this.mnuPartNewMOP,
            this.toolStripMenuItem7,
            this.mnuPartSetActive,
            this.mnuPartEnableDisable,
            this.toolStripMenuItem31,
            this.mnuPartCut,
            this.mnuPartCopy,
            this.mnuPartPaste,
            this.mnuPartDeletePart,
            this.mnuPartRename});
            this.PartContextMenu.Name = "PartContextMenu";
            this.PartContextMenu.Size = new System.Drawing.Size(289, 478);
            // 
            // mnuPartGenerateToolpaths
            // 
            this.mnuPartGenerateToolpaths.Name = "mnuPartGenerateToolpaths";
            this.mnuPartGenerateToolpaths.Size = new System.Drawing.Size(288, 30);
            this.mnuPartGenerateToolpaths.Text = "Generate toolpaths";
            this.mnuPartGenerateToolpaths.Click += new System.EventHandler(this.mnuPartGenerateToolpaths_Click);
            // 
            // mnuPartProduceGCode
            // 
            this.mnuPartProduceGCode.Name = "mnuPartProduceGCode";
            this.mnuPartProduceGCode.Size = new System.Drawing.Size(288, 30);
            this.mnuPartProduceGCode.Text = "Produce gcode";
            this.mnuPartProduceGCode.Click += new System.EventHandler(this.mnuPartProduceGCode_Click);
            // 
            // mnuPartExportToolpaths
            // 
            this.mnuPartExportToolpaths.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPartExportToolpathsToDXF});
            this.mnuPartExportToolpaths.Name = "mnuPartExportToolpaths";
            this.mnuPartExportToolpaths.Size = new System.Drawing.Size(288, 30);
            this.mnuPartExportToolpaths.Text = "Export toolpaths";
            // 
            // mnuPartExportToolpathsToDXF
            // 
            this.mnuPartExportToolpathsToDXF.Name = "mnuPartExportToolpathsToDXF";
            this.mnuPartExportToolpathsToDXF.Size = new System.Drawing.Size(151, 30);
            this.mnuPartExportToolpathsToDXF.Text = "To DXF";
            this.mnuPartExportToolpathsToDXF.Click += new System.EventHandler(this.mnuPartExportToolpathsToDXF_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(285, 6);
            // 
            // mnuPartMachiningOrigin
            // 
            this.mnuPartMachiningOrigin.Name = "mnuPartMachiningOrigin";
            this.mnuPartMachiningOrigin.Size = new System.Drawing.Size(288, 30);
            this.mnuPartMachiningOrigin.Text = "Set machining origin";
            this.mnuPartMachiningOrigin.Click += new System.EventHandler(this.mnuPartMachiningOrigin_Click);
            // 
            // mnuPartToolpathsToGeometry
            // 
            this.mnuPartToolpathsToGeometry.Name = "mnuPartToolpathsToGeometry";
            this.mnuPartToolpathsToGeometry.Size = new System.Drawing.Size(288, 30);
            this.mnuPartToolpathsToGeometry.Text = "Toolpaths to geometry";
            this.mnuPartToolpathsToGeometry.Click += new System.EventHandler(this.mnuPartToolpathsToGeometry_Click);
            // 
            // mnuPartNextToPointList
            // 
            this.mnuPartNextToPointList.Name = "mnuPartNextToPointList";
            this.mnuPartNextToPointList.Size = new System.Drawing.Size(288, 30);
            this.mnuPartNextToPointList.Text = "Nest to point list";
            this.mnuPartNextToPointList.Click += new System.EventHandler(this.mnuPartNextToPointList_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(285, 6);
            // 
            // mnuPartNewPart
            // 
            this.mnuPartNewPart.Name = "mnuPartNewPart";
            this.mnuPartNewPart.Size = new System.Drawing.Size(288, 30);
            this.mnuPartNewPart.Text = "New part";
            this.mnuPartNewPart.Click += new System.EventHandler(this.mnuMachiningNewPart_Click);
            // 
            // mnuPartNewMOP
            // 
            this.mnuPartNewMOP.Name = "mnuPartNewMOP";
            this.mnuPartNewMOP.Size = new System.Drawing.Size(288, 30);
            this.mnuPartNewMOP.Text = "New machining operation";
            this.mnuPartNewMOP.Visible = false;
            this.mnuPartNewMOP.Click += new System.EventHandler(this.mnuPartNewMOP_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(285, 6);
            // 
            // mnuPartSetActive
            // 
            this.mnuPartSetActive.Name = "mnuPartSetActive";
            this.mnuPartSetActive.Size = new System.Drawing.Size(288, 30);
            this.mnuPartSetActive.Text = "Set active part";
            this.mnuPartSetActive.Click += new System.EventHandler(this.mnuPartSetActive_Click);
            // 
            // mnuPartEnableDisable
            // 
            this.mnuPartEnableDisable.Name = "mnuPartEnableDisable";
            this.mnuPartEnableDisable.Size = new System.Drawing.Size(288, 30);
            this.mnuPartEnableDisable.Text = "Enable / disable part";
            this.mnuPartEnableDisable.Click += new System.EventHandler(this.mnuPartEnableDisable_Click);
            // 
            // toolStripMenuItem31
            // 
            this.toolStripMenuItem31.Name = "toolStripMenuItem31";
            this.toolStripMenuItem31.Size = new System.Drawing.Size(285, 6);
            // 
            // mnuPartCut
            // 
            this.mnuPartCut.Name = "mnuPartCut";
            this.mnuPartCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.mnuPartCut.Size = new System.Drawing.Size(288, 30);
            this.mnuPartCut.Text = "Cut";
            this.mnuPartCut.Click += new System.EventHandler(this.mnuPartCut_Click);
            // 
            // mnuPartCopy
            // 
            this.mnuPartCopy.Name = "mnuPartCopy";
            this.mnuPartCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.mnuPartCopy.Size = new System.Drawing.Size(288, 30);
            this.mnuPartCopy.Text = "Copy";
            this.mnuPartCopy.Click += new System.EventHandler(this.mnuPartCopy_Click);
            // 
            // mnuPartPaste
            // 
            this.mnuPartPaste.Name = "mnuPartPaste";
            this.mnuPartPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuPartPaste.Size = new System.Drawing.Size(288, 30);
            this.mnuPartPaste.Text = "Paste";
            this.mnuPartPaste.Click += new System.EventHandler(this.mnuPartPaste_Click);
            // 
            // mnuPartDeletePart
            // 
            this.mnuPartDeletePart.Name = "mnuPartDeletePart";
            this.mnuPartDeletePart.ShortcutKeyDisplayString = "DEL";
            this.mnuPartDeletePart.Size = new System.Drawing.Size(288, 30);
            this.mnuPartDeletePart.Text = "Delete";
            this.mnuPartDeletePart.Click += new System.EventHandler(this.mnuPartDeletePart_Click);
            // 
            // mnuPartRename
            // 
            this.mnuPartRename.Name = "mnuPartRename";
            this.mnuPartRename.Size = new System.Drawing.Size(288, 30);
            this.mnuPartRename.Text = "Rename";
            this.mnuPartRename.Click += new System.EventHandler(this.mnuPartRename_Click);
            // 
            // MOPContextMenu
            // 
            this.MOPContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.MOPContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMOPGenerateToolpaths,
            this.mnuMOPProduceGcode,
            this.toolStripMenuItem8,
            this.mnuMOPSelectDrawingObjects,
            this.mnuMOPSetStartPoint,
            this.mnuMOPToolpathsToGeometry,
            this.mnuMOPSpeedsAndFeedsCalc,
            this.toolStripMenuItem9,
            this.mnuMOPNewMOP,
            this.mnuMOPEnableDisable,
            this.toolStripMenuItem30,
            this.mnuMOPCut,
            this.mnuMOPCopy,
            this.mnuMOPPaste,
            this.mnuMOPPasteFormat,
            this.mnuMOPDelete,
            this.mnuMOPRename,
            this.mnuMOPResetToDefaults});
            this.MOPContextMenu.Name = "MOPContextMenu";
            this.MOPContextMenu.Size = new System.Drawing.Size(298, 472);
            // 
            // mnuMOPGenerateToolpaths
            // 
            this.mnuMOPGenerateToolpaths.Name = "mnuMOPGenerateToolpaths";
            this.mnuMOPGenerateToolpaths.Size = new System.Drawing.Size(297, 30);
            this.mnuMOPGenerateToolpaths.Text = "Generate toolpaths";
            this.mnuMOPGenerateToolpaths.Click += new System.EventHandler(this.mnuMOPGenerateToolpaths_Click);
            // 
            // mnuMOPProduceGcode
            // 
            this.mnuMOPProduceGcode.Name = "mnuMOPProduceGcode";
            this.mnuMOPProduceGcode.Size = new System.Drawing.Size(297, 30);
            this.mnuMOPProduceGcode.Text = "Produce gcode";
            this.mnuMOPProduceGcode.Click += new System.EventHandler(this.mnuMOPProduceGcode_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(294, 6);
            // 
            // mnuMOPSelectDrawingObjects
            // 
            this.mnuMOPSelectDrawingObjects.Name = "mnuMOPSelectDrawingObjects";
            this.mnuMOPSelectDrawingObjects.Size = new System.Drawing.Size(297, 30);
            this.mnuMOPSelectDrawingObjects.Text = "Select drawing objects";
            this.mnuMOPSelectDrawingObjects.Click += new System.EventHandler(this.mnuMOPSelectDrawingObjects_Click);
            // 
            // mnuMOPSetStartPoint
            // 
            this.mnuMOPSetStartPoint.Name = "mnuMOPSetStartPoint";
            this.mnuMOPSetStartPoint.Size = new System.Drawing.Size(297, 30);
            this.mnuMOPSetStartPoint.Text = "Set start point";
            this.mnuMOPSetStartPoint.Click += new System.EventHandler(this.mnuMOPSetStartPoint_Click);
            // 
            // mnuMOPToolpathsToGeometry
            // 
            this.mnuMOPToolpathsToGeometry.Name = "mnuMOPToolpathsToGeometry";
            this.mnuMOPToolpathsToGeometry.Size = new System.Drawing.Size(297, 30);
            this.mnuMOPToolpathsToGeometry.Text = "Toolpaths to geometry";
            this.mnuMOPToolpathsToGeometry.Click += new System.EventHandler(this.mnuMOPToolpathsToGeometry_Click);
            // 
            // mnuMOPSpeedsAndFeedsCalc
            // 
            this.mnuMOPSpeedsAndFeedsCalc.Name = "mnuMOPSpeedsAndFeedsCalc";
            this.mnuMOPSpeedsAndFeedsCalc.Size = new System.Drawing.Size(297, 30);
            this.mnuMOPSpeedsAndFeedsCalc.Text = "Speed and feeds calculator";
            this.mnuMOPSpeedsAndFeedsCalc.Click += new System.EventHandler(this.mnuMOPSpeedsAndFeedsCalc_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(294, 6);
            // 
            // mnuMOPNewMOP
            // 
            this.mnuMOPNewMOP.Name = "mnuMOPNewMOP";
            this.mnuMOPNewMOP.Size = new System.Drawing.Size(297, 30);
            this.mnuMOPNewMOP.Text = "New machining operation";
            this.mnuMOPNewMOP.Visible = false;
            this.mnuMOPNewMOP.Click += new System.EventHandler(this.mnuMOPNewMOP_Click);
            // 
            // mnuMOPEnableDisable
            // 
            this.mnuMOPEnableDisable.Name = "mnuMOPEnableDisable";
            this.mnuMOPEnableDisable.Size = new System.Drawing.Size(297, 30);
            this.mnuMOPEnableDisable.Text = "Enable / Disable MOP";
            this.mnuMOPEnableDisable.Click += new System.EventHandler(this.mnuMOPEnableDisable_Click);
            // 
            // toolStripMenuItem30
            // 
            this.toolStripMenuItem30.Name = "toolStripMenuItem30";
            this.toolStripMenuItem30.Size = new System.Drawing.Size(294, 6);
            // 
            // mnuMOPCut
            // 
            this.mnuMOPCut.Name = "mnuMOPCut";
            this.mnuMOPCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.mnuMOPCut.Size = new System.Drawing.Size(297, 30);
            this.mnuMOPCut.Text = "Cut";
            this.mnuMOPCut.Click += new System.EventHandler(this.mnuMOPCut_Click);
            // 
            // mnuMOPCopy
            // 
            this.mnuMOPCopy.Name = "mnuMOPCopy";
            this.mnuMOPCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.mnuMOPCopy.Size = new System.Drawing.Size(297, 30);
            this.mnuMOPCopy.Text = "Copy";
            this.mnuMOPCopy.Click += new System.EventHandler(this.mnuMOPCopy_Click);
            // 
            // mnuMOPPaste
            // 
            this.mnuMOPPaste.Name = "mnuMOPPaste";
            this.mnuMOPPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuMOPPaste.Size = new System.Drawing.Size(297, 30);
            this.mnuMOPPaste.Text = "Paste";
            this.mnuMOPPaste.Click += new System.EventHandler(this.mnuMOPPaste_Click);
            // 
            // mnuMOPPasteFormat
            // 
            this.mnuMOPPasteFormat.Name = "mnuMOPPasteFormat";
            this.mnuMOPPasteFormat.ShortcutKeyDisplayString = "Shift+Ctrl+V";
            this.mnuMOPPasteFormat.Size = new System.Drawing.Size(297, 30);
            this.mnuMOPPasteFormat.Text = "Paste format";
            this.mnuMOPPasteFormat.Click += new System.EventHandler(this.mnuMOPPasteFormat_Click);
            // 
            // mnuMOPDelete
            // 
            this.mnuMOPDelete.Name = "mnuMOPDelete";
            this.mnuMOPDelete.ShortcutKeyDisplayString = "DEL";
            this.mnuMOPDelete.Size = new System.Drawing.Size(297, 30);
            this.mnuMOPDelete.Text = "Delete";
            this.mnuMOPDelete.Click += new System.EventHandler(this.mnuMOPDeleteMOP_Click);
            // 
            // mnuMOPRename
            // 
            this.mnuMOPRename.Name = "mnuMOPRename";
            this.mnuMOPRename.Size = new System.Drawing.Size(297, 30);
            this.mnuMOPRename.Text = "Rename";
            this.mnuMOPRename.Click += new System.EventHandler(this.mnuMOPRename_Click);
            // 
            // mnuMOPResetToDefaults
            // 
            this.mnuMOPResetToDefaults.Name = "mnuMOPResetToDefaults";
            this.mnuMOPResetToDefaults.Size = new System.Drawing.Size(297, 30);
            this.mnuMOPResetToDefaults.Text = "Reset to defaults";
            this.mnuMOPResetToDefaults.Click += new System.EventHandler(this.mnuMOPResetToDefaults_Click);
            // 
            // MaterialLibraryContextMenu
            // 
            this.MaterialLibraryContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.MaterialLibraryContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMaterialLibraryAddMaterial,
            this.mnuMaterialLibrarySaveToXml,
            this.mnuMaterialLibraryReload,
            this.toolStripMenuItem22,
            this.mnuMaterialLibraryCut,
            this.mnuMaterialLibraryCopy,
            this.mnuMaterialLibraryPaste,
            this.mnuMaterialLibraryDelete,
            this.mnuMaterialLibraryRename});
            this.MaterialLibraryContextMenu.Name = "MaterialLibraryContextMenu";
            this.MaterialLibraryContextMenu.Size = new System.Drawing.Size(189, 250);
            // 
            // mnuMaterialLibraryAddMaterial
            // 
            this.mnuMaterialLibraryAddMaterial.Name = "mnuMaterialLibraryAddMaterial";
            this.mnuMaterialLibraryAddMaterial.Size = new System.Drawing.Size(188, 30);
            this.mnuMaterialLibraryAddMaterial.Text = "Add material";
            this.mnuMaterialLibraryAddMaterial.Click += new System.EventHandler(this.mnuMaterialLibraryAddMaterial_Click);
            // 
            // mnuMaterialLibrarySaveToXml
            // 
            this.mnuMaterialLibrarySaveToXml.Name = "mnuMaterialLibrarySaveToXml";
            this.mnuMaterialLibrarySaveToXml.Size = new System.Drawing.Size(188, 30);
            this.mnuMaterialLibrarySaveToXml.Text = "Save to Xml";
            this.mnuMaterialLibrarySaveToXml.Click += new System.EventHandler(this.mnuMaterialLibrarySaveToXml_Click);
            // 
            // mnuMaterialLibraryReload
            // 
            this.mnuMaterialLibraryReload.Name = "mnuMaterialLibraryReload";
            this.mnuMaterialLibraryReload.Size = new System.Drawing.Size(188, 30);
            this.mnuMaterialLibraryReload.Text = "Reload";
            this.mnuMaterialLibraryReload.Click += new System.EventHandler(this.mnuMaterialLibraryReload_Click);
            // 
            // toolStripMenuItem22
            // 
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            this.toolStripMenuItem22.Size = new System.Drawing.Size(185, 6);
            // 
            // mnuMaterialLibraryCut
            // 
            this.mnuMaterialLibraryCut.Name = "mnuMaterialLibraryCut";
            this.mnuMaterialLibraryCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.mnuMaterialLibraryCut.Size = new System.Drawing.Size(188, 30);
            this.mnuMaterialLibraryCut.Text = "Cut";
            this.mnuMaterialLibraryCut.Click += new System.EventHandler(this.mnuMaterialLibraryCut_Click);
            // 
            // mnuMaterialLibraryCopy
            // 
            this.mnuMaterialLibraryCopy.Name = "mnuMaterialLibraryCopy";
            this.mnuMaterialLibraryCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.mnuMaterialLibraryCopy.Size = new System.Drawing.Size(188, 30);
            this.mnuMaterialLibraryCopy.Text = "Copy";
            this.mnuMaterialLibraryCopy.Click += new System.EventHandler(this.mnuMaterialLibraryCopy_Click);
            // 
            // mnuMaterialLibraryPaste
            // 
            this.mnuMaterialLibraryPaste.Name = "mnuMaterialLibraryPaste";
            this.mnuMaterialLibraryPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuMaterialLibraryPaste.Size = new System.Drawing.Size(188, 30);
            this.mnuMaterialLibraryPaste.Text = "Paste";
            this.mnuMaterialLibraryPaste.Click += new System.EventHandler(this.mnuMaterialLibraryPaste_Click);
            // 
            // mnuMaterialLibraryDelete
            // 
            this.mnuMaterialLibraryDelete.Name = "mnuMaterialLibraryDelete";
            this.mnuMaterialLibraryDelete.ShortcutKeyDisplayString = "DEL";
            this.mnuMaterialLibraryDelete.Size = new System.Drawing.Size(188, 30);
            this.mnuMaterialLibraryDelete.Text = "Delete";
            this.mnuMaterialLibraryDelete.Click += new System.EventHandler(this.mnuMaterialLibraryDelete_Click);
            // 
            // mnuMaterialLibraryRename
            // 
            this.mnuMaterialLibraryRename.Name = "mnuMaterialLibraryRename";
            this.mnuMaterialLibraryRename.Size = new System.Drawing.Size(188, 30);
            this.mnuMaterialLibraryRename.Text = "Rename";
            this.mnuMaterialLibraryRename.Click += new System.EventHandler(this.mnuMaterialLibraryRename_Click);
            // 
            // MaterialContextMenu
            // 
            this.MaterialContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.MaterialContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMaterialAdd,
            this.mnuMaterialSetActive,
            this.toolStripMenuItem21,
            this.mnuMaterialCut,
            this.mnuMaterialCopy,
            this.mnuMaterialPaste,
            this.mnuMaterialDelete,
            this.mnuMaterialRename});
            this.MaterialContextMenu.Name = "MaterialContextMenu";
            this.MaterialContextMenu.Size = new System.Drawing.Size(189, 220);
            // 
            // mnuMaterialAdd
            // 
            this.mnuMaterialAdd.Name = "mnuMaterialAdd";
            this.mnuMaterialAdd.Size = new System.Drawing.Size(188, 30);
            this.mnuMaterialAdd.Text = "Add material";
            this.mnuMaterialAdd.Click += new System.EventHandler(this.mnuMaterialAdd_Click);
            // 
            // mnuMaterialSetActive
            // 
            this.mnuMaterialSetActive.Name = "mnuMaterialSetActive";
            this.mnuMaterialSetActive.Size = new System.Drawing.Size(188, 30);
            this.mnuMaterialSetActive.Text = "Set as active";
            this.mnuMaterialSetActive.Click += new System.EventHandler(this.mnuMaterialSetActive_Click);
            // 
            // toolStripMenuItem21
            // 
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            this.toolStripMenuItem21.Size = new System.Drawing.Size(185, 6);
            // 
            // mnuMaterialCut
            // 
            this.mnuMaterialCut.Name = "mnuMaterialCut";
            this.mnuMaterialCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.mnuMaterialCut.Size = new System.Drawing.Size(188, 30);
            this.mnuMaterialCut.Text = "Cut";
            this.mnuMaterialCut.Click += new System.EventHandler(this.mnuMaterialCut_Click);
            // 
            // mnuMaterialCopy
            // 
            this.mnuMaterialCopy.Name = "mnuMaterialCopy";
            this.mnuMaterialCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.mnuMaterialCopy.Size = new System.Drawing.Size(188, 30);
            this.mnuMaterialCopy.Text = "Copy";
            this.mnuMaterialCopy.Click += new System.EventHandler(this.mnuMaterialCopy_Click);
            // 
            // mnuMaterialPaste
            // 
            this.mnuMaterialPaste.Name = "mnuMaterialPaste";
            this.mnuMaterialPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuMaterialPaste.Size = new System.Drawing.Size(188, 30);
            this.mnuMaterialPaste.Text = "Paste";
            this.mnuMaterialPaste.Click += new System.EventHandler(this.mnuMaterialPaste_Click);
            // 
            // mnuMaterialDelete
            // 
            this.mnuMaterialDelete.Name = "mnuMaterialDelete";
            this.mnuMaterialDelete.ShortcutKeyDisplayString = "DEL";
            this.mnuMaterialDelete.Size = new System.Drawing.Size(188, 30);
            this.mnuMaterialDelete.Text = "Delete";
            this.mnuMaterialDelete.Click += new System.EventHandler(this.mnuMaterialDelete_Click);
            // 
            // mnuMaterialRename
            // 
            this.mnuMaterialRename.Name = "mnuMaterialRename";
            this.mnuMaterialRename.Size = new System.Drawing.Size(188, 30);
            this.mnuMaterialRename.Text = "Rename";
            this.mnuMaterialRename.Click += new System.EventHandler(this.mnuMaterialRename_Click);
            // 
            // MaterialLibraryCollectionContextMenu
            // 
            this.MaterialLibraryCollectionContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.MaterialLibraryCollectionContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMaterialLibraryCollectionNewLibrary,
            this.mnuMaterialLibraryCollectionRefresh,
            this.toolStripMenuItem23,
            this.mnuMaterialLibraryCollectionPaste});
            this.MaterialLibraryCollectionContextMenu.Name = "MaterialLibraryCollectionContextMenu";
            this.MaterialLibraryCollectionContextMenu.Size = new System.Drawing.Size(188, 100);
            // 
            // mnuMaterialLibraryCollectionNewLibrary
            // 
            this.mnuMaterialLibraryCollectionNewLibrary.Name = "mnuMaterialLibraryCollectionNewLibrary";
            this.mnuMaterialLibraryCollectionNewLibrary.Size = new System.Drawing.Size(187, 30);
            this.mnuMaterialLibraryCollectionNewLibrary.Text = "New library";
            this.mnuMaterialLibraryCollectionNewLibrary.Click += new System.EventHandler(this.mnuMaterialLibraryCollectionNewLibrary_Click);
            // 
            // mnuMaterialLibraryCollectionRefresh
            // 
            this.mnuMaterialLibraryCollectionRefresh.Name = "mnuMaterialLibraryCollectionRefresh";
            this.mnuMaterialLibraryCollectionRefresh.Size = new System.Drawing.Size(187, 30);
            this.mnuMaterialLibraryCollectionRefresh.Text = "Refresh";
            this.mnuMaterialLibraryCollectionRefresh.Click += new System.EventHandler(this.mnuMaterialLibraryCollectionRefresh_Click);
            // 
            // toolStripMenuItem23
            // 
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            this.toolStripMenuItem23.Size = new System.Drawing.Size(184, 6);
            // 
            // mnuMaterialLibraryCollectionPaste
            // 
            this.mnuMaterialLibraryCollectionPaste.Name = "mnuMaterialLibraryCollectionPaste";
            this.mnuMaterialLibraryCollectionPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuMaterialLibraryCollectionPaste.Size = new System.Drawing.Size(187, 30);
            this.mnuMaterialLibraryCollectionPaste.Text = "Paste";
            this.mnuMaterialLibraryCollectionPaste.Click += new System.EventHandler(this.mnuMaterialLibraryCollectionPaste_Click);
            // 
            // ToolLibraryCollectionContextMenu
            // 
            this.ToolLibraryCollectionContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.ToolLibraryCollectionContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolLibraryCollectionNewLibrary,
            this.mnuToolLibraryCollectionRefresh,
            this.toolStripMenuItem20,
            this.mnuToolLibraryCollectionPaste});
            this.ToolLibraryCollectionContextMenu.Name = "ToolLibraryCollectionContextMenu";
            this.ToolLibraryCollectionContextMenu.Size = new System.Drawing.Size(188, 100);
            // 
            // mnuToolLibraryCollectionNewLibrary
            // 
            this.mnuToolLibraryCollectionNewLibrary.Name = "mnuToolLibraryCollectionNewLibrary";
            this.mnuToolLibraryCollectionNewLibrary.Size = new System.Drawing.Size(187, 30);
            this.mnuToolLibraryCollectionNewLibrary.Text = "New library";
            this.mnuToolLibraryCollectionNewLibrary.Click += new System.EventHandler(this.mnuToolLibraryCollectionNewLibrary_Click);
            // 
            // mnuToolLibraryCollectionRefresh
            // 
            this.mnuToolLibraryCollectionRefresh.Name = "mnuToolLibraryCollectionRefresh";
            this.mnuToolLibraryCollectionRefresh.Size = new System.Drawing.Size(187, 30);
            this.mnuToolLibraryCollectionRefresh.Text = "Refresh";
            this.mnuToolLibraryCollectionRefresh.Click += new System.EventHandler(this.mnuToolLibraryCollectionRefresh_Click);
            // 
            // toolStripMenuItem20
            // 
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            this.toolStripMenuItem20.Size = new System.Drawing.Size(184, 6);
            // 
            // mnuToolLibraryCollectionPaste
            // 
            this.mnuToolLibraryCollectionPaste.Name = "mnuToolLibraryCollectionPaste";
            this.mnuToolLibraryCollectionPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuToolLibraryCollectionPaste.Size = new System.Drawing.Size(187, 30);
            this.mnuToolLibraryCollectionPaste.Text = "Paste";
            this.mnuToolLibraryCollectionPaste.Click += new System.EventHandler(this.mnuToolLibraryCollectionPaste_Click);
            // 
            // ToolLibraryContextMenu
            // 
            this.ToolLibraryContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.ToolLibraryContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolLibraryAddTool,
            this.mnuToolLibrarySaveToXml,
            this.mnuToolLibraryReload,
            this.toolStripMenuItem33,
            this.mnuToolLibraryRenameAllTools,
            this.toolStripMenuItem19,
            this.mnuToolLibraryCut,
            this.mnuToolLibraryCopy,
            this.mnuToolLibraryPaste,
            this.mnuToolLibraryDelete,
            this.mnuToolLibraryRename});
            this.ToolLibraryContextMenu.Name = "ToolLibraryContextMenu";
            this.ToolLibraryContextMenu.Size = new System.Drawing.Size(215, 286);
            // 
            // mnuToolLibraryAddTool
            // 
            this.mnuToolLibraryAddTool.Name = "mnuToolLibraryAddTool";
            this.mnuToolLibraryAddTool.Size = new System.Drawing.Size(214, 30);
            this.mnuToolLibraryAddTool.Text = "New tool";
            this.mnuToolLibraryAddTool.Click += new System.EventHandler(this.mnuToolLibraryAddTool_Click);
            // 
            // mnuToolLibrarySaveToXml
            // 
            this.mnuToolLibrarySaveToXml.Name = "mnuToolLibrarySaveToXml";
            this.mnuToolLibrarySaveToXml.Size = new System.Drawing.Size(214, 30);
            this.mnuToolLibrarySaveToXml.Text = "Save to Xml";
            this.mnuToolLibrarySaveToXml.Click += new System.EventHandler(this.mnuToolLibrarySaveToXml_Click);
            // 
            // mnuToolLibraryReload
            // 
            this.mnuToolLibraryReload.Name = "mnuToolLibraryReload";
            this.mnuToolLibraryReload.Size = new System.Drawing.Size(214, 30);
            this.mnuToolLibraryReload.Text = "Reload";
            this.mnuToolLibraryReload.Click += new System.EventHandler(this.mnuToolLibraryReload_Click);
            // 
            // toolStripMenuItem33
            // 
            this.toolStripMenuItem33.Name = "toolStripMenuItem33";
            this.toolStripMenuItem33.Size = new System.Drawing.Size(211, 6);
            // 
            // mnuToolLibraryRenameAllTools
            // 
            this.mnuToolLibraryRenameAllTools.Name = "mnuToolLibraryRenameAllTools";
            this.mnuToolLibraryRenameAllTools.Size = new System.Drawing.Size(214, 30);
            this.mnuToolLibraryRenameAllTools.Text = "Rename all tools";
            this.mnuToolLibraryRenameAllTools.Click += new System.EventHandler(this.mnuToolLibraryRenameAllTools_Click);
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            this.toolStripMenuItem19.Size = new System.Drawing.Size(211, 6);
            // 
            // mnuToolLibraryCut
            // 
            this.mnuToolLibraryCut.Name = "mnuToolLibraryCut";
            this.mnuToolLibraryCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.mnuToolLibraryCut.Size = new System.Drawing.Size(214, 30);
            this.mnuToolLibraryCut.Text = "Cut";
            this.mnuToolLibraryCut.Click += new System.EventHandler(this.mnuToolLibraryCut_Click);
            // 
            // mnuToolLibraryCopy
            // 
            this.mnuToolLibraryCopy.Name = "mnuToolLibraryCopy";
            this.mnuToolLibraryCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.mnuToolLibraryCopy.Size = new System.Drawing.Size(214, 30);
            this.mnuToolLibraryCopy.Text = "Copy";
            this.mnuToolLibraryCopy.Click += new System.EventHandler(this.mnuToolLibraryCopy_Click);
            // 
            // mnuToolLibraryPaste
            // 
            this.mnuToolLibraryPaste.Name = "mnuToolLibraryPaste";
            this.mnuToolLibraryPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuToolLibraryPaste.Size = new System.Drawing.Size(214, 30);
            this.mnuToolLibraryPaste.Text = "Paste";
            this.mnuToolLibraryPaste.Click += new System.EventHandler(this.mnuToolLibraryPaste_Click);
            // 
            // mnuToolLibraryDelete
            // 
            this.mnuToolLibraryDelete.Name = "mnuToolLibraryDelete";
            this.mnuToolLibraryDelete.ShortcutKeyDisplayString = "DEL";
            this.mnuToolLibraryDelete.Size = new System.Drawing.Size(214, 30);
            this.mnuToolLibraryDelete.Text = "Delete";
            this.mnuToolLibraryDelete.Click += new System.EventHandler(this.mnuToolLibraryDelete_Click);
            // 
            // mnuToolLibraryRename
            // 
            this.mnuToolLibraryRename.Name = "mnuToolLibraryRename";
            this.mnuToolLibraryRename.Size = new System.Drawing.Size(214, 30);
            this.mnuToolLibraryRename.Text = "Rename";
            this.mnuToolLibraryRename.Click += new System.EventHandler(this.mnuToolLibraryRename_Click);
            // 
            // ToolDefinitionContextMenu
            // 
            this.ToolDefinitionContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.ToolDefinitionContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolDefinitionAddTool,
            this.toolStripMenuItem18,
            this.mnuToolDefinitionCut,
            this.mnuToolDefinitionCopy,
            this.mnuToolDefinitionPaste,
            this.mnuToolDefinitionDelete});
            this.ToolDefinitionContextMenu.Name = "ToolDefinitionContextMenu";
            this.ToolDefinitionContextMenu.Size = new System.Drawing.Size(189, 160);
            // 
            // mnuToolDefinitionAddTool
            // 
            this.mnuToolDefinitionAddTool.Name = "mnuToolDefinitionAddTool";
            this.mnuToolDefinitionAddTool.Size = new System.Drawing.Size(188, 30);
            this.mnuToolDefinitionAddTool.Text = "Add tool";
            this.mnuToolDefinitionAddTool.Click += new System.EventHandler(this.mnuToolDefinitionAddTool_Click);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.Size = new System.Drawing.Size(185, 6);
            // 
            // mnuToolDefinitionCut
            // 
            this.mnuToolDefinitionCut.Name = "mnuToolDefinitionCut";
            this.mnuToolDefinitionCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.mnuToolDefinitionCut.Size = new System.Drawing.Size(188, 30);
            this.mnuToolDefinitionCut.Text = "Cut";
            this.mnuToolDefinitionCut.Click += new System.EventHandler(this.mnuToolDefinitionCut_Click);
            // 
            // mnuToolDefinitionCopy
            // 
            this.mnuToolDefinitionCopy.Name = "mnuToolDefinitionCopy";
            this.mnuToolDefinitionCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.mnuToolDefinitionCopy.Size = new System.Drawing.Size(188, 30);
            this.mnuToolDefinitionCopy.Text = "Copy";
            this.mnuToolDefinitionCopy.Click += new System.EventHandler(this.mnuToolDefinitionCopy_Click);
            // 
            // mnuToolDefinitionPaste
            // 
            this.mnuToolDefinitionPaste.Name = "mnuToolDefinitionPaste";
            this.mnuToolDefinitionPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuToolDefinitionPaste.Size = new System.Drawing.Size(188, 30);
            this.mnuToolDefinitionPaste.Text = "Paste";
            this.mnuToolDefinitionPaste.Click += new System.EventHandler(this.mnuToolDefinitionPaste_Click);
            // 
            // mnuToolDefinitionDelete
            // 
            this.mnuToolDefinitionDelete.Name = "mnuToolDefinitionDelete";
            this.mnuToolDefinitionDelete.ShortcutKeyDisplayString = "DEL";
            this.mnuToolDefinitionDelete.Size = new System.Drawing.Size(188, 30);
            this.mnuToolDefinitionDelete.Text = "Delete";
            this.mnuToolDefinitionDelete.Click += new System.EventHandler(this.mnuToolDefinitionDelete_Click);
            // 
            // MachineLibraryCollectionContextMenu
            // 
            this.MachineLibraryCollectionContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.MachineLibraryCollectionContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMachineDefLibraryCollectionNewLibrary,
            this.mnuMachineDefLibraryCollectionRefresh,
            this.toolStripMenuItem26,
            this.mnuMachineDefLibraryCollectionPaste});
            this.MachineLibraryCollectionContextMenu.Name = "MachineDefLibraryCollectionContextMenu";
            this.MachineLibraryCollectionContextMenu.Size = new System.Drawing.Size(188, 100);
            // 
            // mnuMachineDefLibraryCollectionNewLibrary
            // 
            this.mnuMachineDefLibraryCollectionNewLibrary.Name = "mnuMachineDefLibraryCollectionNewLibrary";
            this.mnuMachineDefLibraryCollectionNewLibrary.Size = new System.Drawing.Size(187, 30);
            this.mnuMachineDefLibraryCollectionNewLibrary.Text = "New library";
            this.mnuMachineDefLibraryCollectionNewLibrary.Click += new System.EventHandler(this.mnuMachineDefLibraryCollectionNewLibrary_Click);
            // 
            // mnuMachineDefLibraryCollectionRefresh
            // 
            this.mnuMachineDefLibraryCollectionRefresh.Name = "mnuMachineDefLibraryCollectionRefresh";
            this.mnuMachineDefLibraryCollectionRefresh.Size = new System.Drawing.Size(187, 30);
            this.mnuMachineDefLibraryCollectionRefresh.Text = "Refresh";
            this.mnuMachineDefLibraryCollectionRefresh.Click += new System.EventHandler(this.mnuMachineDefLibraryCollectionRefresh_Click);
            // 
            // toolStripMenuItem26
            // 
            this.toolStripMenuItem26.Name = "toolStripMenuItem26";
            this.toolStripMenuItem26.Size = new System.Drawing.Size(184, 6);
            // 
            // mnuMachineDefLibraryCollectionPaste
            // 
            this.mnuMachineDefLibraryCollectionPaste.Name = "mnuMachineDefLibraryCollectionPaste";
            this.mnuMachineDefLibraryCollectionPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuMachineDefLibraryCollectionPaste.Size = new System.Drawing.Size(187, 30);
            this.mnuMachineDefLibraryCollectionPaste.Text = "Paste";
            this.mnuMachineDefLibraryCollectionPaste.Click += new System.EventHandler(this.mnuMachineDefLibraryCollectionPaste_Click);
            // 
            // MachineLibraryContextMenu
            // 
            this.MachineLibraryContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.MachineLibraryContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMachineDefLibraryAddMachineDef,
            this.mnuMachineDefLibrarySaveToXml,
            this.mnuMachineDefReload,
            this.toolStripMenuItem25,
            this.mnuMachineDefLibraryCut,
            this.mnuMachineDefLibraryCopy,
            this.mnuMachineDefLibraryPaste,
            this.mnuMachineDefLibraryDelete,
            this.mnuMachineDefLibraryRename});
            this.MachineLibraryContextMenu.Name = "contextMenuStrip2";
            this.MachineLibraryContextMenu.Size = new System.Drawing.Size(270, 250);
            // 
            // mnuMachineDefLibraryAddMachineDef
            // 
            this.mnuMachineDefLibraryAddMachineDef.Name = "mnuMachineDefLibraryAddMachineDef";
            this.mnuMachineDefLibraryAddMachineDef.Size = new System.Drawing.Size(269, 30);
            this.mnuMachineDefLibraryAddMachineDef.Text = "Add machine definition";
            this.mnuMachineDefLibraryAddMachineDef.Click += new System.EventHandler(this.mnuMachineDefLibraryAddMachineDef_Click);
            // 
            // mnuMachineDefLibrarySaveToXml
            // 
            this.mnuMachineDefLibrarySaveToXml.Name = "mnuMachineDefLibrarySaveToXml";
            this.mnuMachineDefLibrarySaveToXml.Size = new System.Drawing.Size(269, 30);
            this.mnuMachineDefLibrarySaveToXml.Text = "Save to Xml";
            this.mnuMachineDefLibrarySaveToXml.Click += new System.EventHandler(this.mnuMachineDefLibrarySaveToXml_Click);
            // 
            // mnuMachineDefReload
            // 
            this.mnuMachineDefReload.Name = "mnuMachineDefReload";
            this.mnuMachineDefReload.Size = new System.Drawing.Size(269, 30);
            this.mnuMachineDefReload.Text = "Reload";
            this.mnuMachineDefReload.Click += new System.EventHandler(this.mnuMachineDefReload_Click);
            // 
            // toolStripMenuItem25
            // 
            this.toolStripMenuItem25.Name = "toolStripMenuItem25";
            this.toolStripMenuItem25.Size = new System.Drawing.Size(266, 6);
            // 
            // mnuMachineDefLibraryCut
            // 
            this.mnuMachineDefLibraryCut.Name = "mnuMachineDefLibraryCut";
            this.mnuMachineDefLibraryCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.mnuMachineDefLibraryCut.Size = new System.Drawing.Size(269, 30);
            this.mnuMachineDefLibraryCut.Text = "Cut";
            this.mnuMachineDefLibraryCut.Click += new System.EventHandler(this.mnuMachineDefLibraryCut_Click);
            // 
            // mnuMachineDefLibraryCopy
            // 
            this.mnuMachineDefLibraryCopy.Name = "mnuMachineDefLibraryCopy";
            this.mnuMachineDefLibraryCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.mnuMachineDefLibraryCopy.Size = new System.Drawing.Size(269, 30);
            this.mnuMachineDefLibraryCopy.Text = "Copy";
            this.mnuMachineDefLibraryCopy.Click += new System.EventHandler(this.mnuMachineDefLibraryCopy_Click);
            // 
            // mnuMachineDefLibraryPaste
            // 
            this.mnuMachineDefLibraryPaste.Name = "mnuMachineDefLibraryPaste";
            this.mnuMachineDefLibraryPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuMachineDefLibraryPaste.Size = new System.Drawing.Size(269, 30);
            this.mnuMachineDefLibraryPaste.Text = "Paste";
            this.mnuMachineDefLibraryPaste.Click += new System.EventHandler(this.mnuMachineDefLibraryPaste_Click);
            // 
            // mnuMachineDefLibraryDelete
            // 
            this.mnuMachineDefLibraryDelete.Name = "mnuMachineDefLibraryDelete";
            this.mnuMachineDefLibraryDelete.ShortcutKeyDisplayString = "DEL";
            this.mnuMachineDefLibraryDelete.Size = new System.Drawing.Size(269, 30);
            this.mnuMachineDefLibraryDelete.Text = "Delete";
            this.mnuMachineDefLibraryDelete.Click += new System.EventHandler(this.mnuMachineDefLibraryDelete_Click);
            // 
            // mnuMachineDefLibraryRename
            // 
            this.mnuMachineDefLibraryRename.Name = "mnuMachineDefLibraryRename";
            this.mnuMachineDefLibraryRename.Size = new System.Drawing.Size(269, 30);
            this.mnuMachineDefLibraryRename.Text = "Rename";
            this.mnuMachineDefLibraryRename.Click += new System.EventHandler(this.mnuMachineDefLibraryRename_Click);
            // 
            // MachineDefContextMenu
            // 
            this.MachineDefContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.MachineDefContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMachineDefAdd,
            this.mnuMachineDefSetActive,
            this.toolStripMenuItem24,
            this.mnuMachineDefCut,
            this.mnuMachineDefCopy,
            this.mnuMachineDefPaste,
            this.mnuMachineDefDelete,
            this.mnuMachineDefRename});
            this.MachineDefContextMenu.Name = "MachineDefContextMenu";
            this.MachineDefContextMenu.Size = new System.Drawing.Size(270, 220);
            // 
            // mnuMachineDefAdd
            // 
            this.mnuMachineDefAdd.Name = "mnuMachineDefAdd";
            this.mnuMachineDefAdd.Size = new System.Drawing.Size(269, 30);
            this.mnuMachineDefAdd.Text = "Add machine definition";
            this.mnuMachineDefAdd.Click += new System.EventHandler(this.mnuMachineDefAdd_Click);
            // 
            // mnuMachineDefSetActive
            // 
            this.mnuMachineDefSetActive.Name = "mnuMachineDefSetActive";
            this.mnuMachineDefSetActive.Size = new System.Drawing.Size(269, 30);
            this.mnuMachineDefSetActive.Text = "Set as active";
            this.mnuMachineDefSetActive.Click += new System.EventHandler(this.mnuMachineDefSetActive_Click);
            // 
            // toolStripMenuItem24
            // 
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            this.toolStripMenuItem24.Size = new System.Drawing.Size(266, 6);
            // 
            // mnuMachineDefCut
            // 
            this.mnuMachineDefCut.Name = "mnuMachineDefCut";
            this.mnuMachineDefCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.mnuMachineDefCut.Size = new System.Drawing.Size(269, 30);
            this.mnuMachineDefCut.Text = "Cut";
            this.mnuMachineDefCut.Click += new System.EventHandler(this.mnuMachineDefCut_Click);
            // 
            // mnuMachineDefCopy
            // 
            this.mnuMachineDefCopy.Name = "mnuMachineDefCopy";
            this.mnuMachineDefCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.mnuMachineDefCopy.Size = new System.Drawing.Size(269, 30);
            this.mnuMachineDefCopy.Text = "Copy";
            this.mnuMachineDefCopy.Click += new System.EventHandler(this.mnuMachineDefCopy_Click);
            // 
            // mnuMachineDefPaste
            // 
            this.mnuMachineDefPaste.Name = "mnuMachineDefPaste";
            this.mnuMachineDefPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuMachineDefPaste.Size = new System.Drawing.Size(269, 30);
            this.mnuMachineDefPaste.Text = "Paste";
            this.mnuMachineDefPaste.Click += new System.EventHandler(this.mnuMachineDefPaste_Click);
            // 
            // mnuMachineDefDelete
            // 
            this.mnuMachineDefDelete.Name = "mnuMachineDefDelete";
            this.mnuMachineDefDelete.ShortcutKeyDisplayString = "DEL";
            this.mnuMachineDefDelete.Size = new System.Drawing.Size(269, 30);
            this.mnuMachineDefDelete.Text = "Delete";
            this.mnuMachineDefDelete.Click += new System.EventHandler(this.mnuMachineDefDelete_Click);
            // 
            // mnuMachineDefRename
            // 
            this.mnuMachineDefRename.Name = "mnuMachineDefRename";
            this.mnuMachineDefRename.Size = new System.Drawing.Size(269, 30);
            this.mnuMachineDefRename.Text = "Rename";
            this.mnuMachineDefRename.Click += new System.EventHandler(this.mnuMachineDefRename_Click);
            // 
            // CAMTemplateLibraryCollectionContextMenu
            // 
            this.CAMTemplateLibraryCollectionContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.CAMTemplateLibraryCollectionContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCAMTemplateLibraryCollectionNewLibrary,
            this.mnuCAMTemplateLibraryCollectionRefresh,
            this.toolStripMenuItem17,
            this.mnuCAMTemplateLibraryCollectionPaste});
            this.CAMTemplateLibraryCollectionContextMenu.Name = "CAMTemplateLibraryCollectionContextMenu";
            this.CAMTemplateLibraryCollectionContextMenu.Size = new System.Drawing.Size(188, 100);
            // 
            // mnuCAMTemplateLibraryCollectionNewLibrary
            // 
            this.mnuCAMTemplateLibraryCollectionNewLibrary.Name = "mnuCAMTemplateLibraryCollectionNewLibrary";
            this.mnuCAMTemplateLibraryCollectionNewLibrary.Size = new System.Drawing.Size(187, 30);
            this.mnuCAMTemplateLibraryCollectionNewLibrary.Text = "New library";
            this.mnuCAMTemplateLibraryCollectionNewLibrary.Click += new System.EventHandler(this.mnuCAMTemplateLibraryCollectionNewLibrary_Click);
            // 
            // mnuCAMTemplateLibraryCollectionRefresh
            // 
            this.mnuCAMTemplateLibraryCollectionRefresh.Name = "mnuCAMTemplateLibraryCollectionRefresh";
            this.mnuCAMTemplateLibraryCollectionRefresh.Size = new System.Drawing.Size(187, 30);
            this.mnuCAMTemplateLibraryCollectionRefresh.Text = "Refresh";
            this.mnuCAMTemplateLibraryCollectionRefresh.Click += new System.EventHandler(this.mnuCAMTemplateLibraryCollectionRefresh_Click);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(184, 6);
            // 
            // mnuCAMTemplateLibraryCollectionPaste
            // 
            this.mnuCAMTemplateLibraryCollectionPaste.Name = "mnuCAMTemplateLibraryCollectionPaste";
            this.mnuCAMTemplateLibraryCollectionPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuCAMTemplateLibraryCollectionPaste.Size = new System.Drawing.Size(187, 30);
            this.mnuCAMTemplateLibraryCollectionPaste.Text = "Paste";
            this.mnuCAMTemplateLibraryCollectionPaste.Click += new System.EventHandler(this.mnuCAMTemplateLibraryCollectionPaste_Click);
            // 
            // CAMTemplateLibraryContextMenu
            // 
            this.CAMTemplateLibraryContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.CAMTemplateLibraryContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCAMTemplateLibraryAddTemplate,
            this.mnuCAMTemplateLibrarySaveToXml,
            this.mnuCAMTemplateLibraryReload,
            this.toolStripMenuItem16,
            this.mnuCAMTemplateLibraryCut,
            this.mnuCAMTemplateLibraryCopy,
            this.mnuCAMTemplateLibraryPaste,
            this.mnuCAMTemplateLibraryDelete,
            this.mnuCAMTemplateLibraryRename});
            this.CAMTemplateLibraryContextMenu.Name = "CAMTemplateLibraryContextMenu";
            this.CAMTemplateLibraryContextMenu.Size = new System.Drawing.Size(205, 250);
            // 
            // mnuCAMTemplateLibraryAddTemplate
            // 
            this.mnuCAMTemplateLibraryAddTemplate.Name = "mnuCAMTemplateLibraryAddTemplate";
            this.mnuCAMTemplateLibraryAddTemplate.Size = new System.Drawing.Size(204, 30);
            this.mnuCAMTemplateLibraryAddTemplate.Text = "New CAM style";
            this.mnuCAMTemplateLibraryAddTemplate.Click += new System.EventHandler(this.mnuCAMTemplateLibraryAddTemplate_Click);
            // 
            // mnuCAMTemplateLibrarySaveToXml
            // 
            this.mnuCAMTemplateLibrarySaveToXml.Name = "mnuCAMTemplateLibrarySaveToXml";
            this.mnuCAMTemplateLibrarySaveToXml.Size = new System.Drawing.Size(204, 30);
            this.mnuCAMTemplateLibrarySaveToXml.Text = "Save to Xml";
            this.mnuCAMTemplateLibrarySaveToXml.Click += new System.EventHandler(this.mnuCAMTemplateLibrarySaveToXml_Click);
            // 
            // mnuCAMTemplateLibraryReload
            // 
            this.mnuCAMTemplateLibraryReload.Name = "mnuCAMTemplateLibraryReload";
            this.mnuCAMTemplateLibraryReload.Size = new System.Drawing.Size(204, 30);
            this.mnuCAMTemplateLibraryReload.Text = "Reload";
            this.mnuCAMTemplateLibraryReload.Click += new System.EventHandler(this.mnuCAMTemplateLibraryReload_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new System.Drawing.Size(201, 6);
            // 
            // mnuCAMTemplateLibraryCut
            // 
            this.mnuCAMTemplateLibraryCut.Name = "mnuCAMTemplateLibraryCut";
            this.mnuCAMTemplateLibraryCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.mnuCAMTemplateLibraryCut.Size = new System.Drawing.Size(204, 30);
            this.mnuCAMTemplateLibraryCut.Text = "Cut";
            this.mnuCAMTemplateLibraryCut.Click += new System.EventHandler(this.mnuCAMTemplateLibraryCut_Click);
            // 
            // mnuCAMTemplateLibraryCopy
            // 
            this.mnuCAMTemplateLibraryCopy.Name = "mnuCAMTemplateLibraryCopy";
            this.mnuCAMTemplateLibraryCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.mnuCAMTemplateLibraryCopy.Size = new System.Drawing.Size(204, 30);
            this.mnuCAMTemplateLibraryCopy.Text = "Copy";
            this.mnuCAMTemplateLibraryCopy.Click += new System.EventHandler(this.mnuCAMTemplateLibraryCopy_Click);
            // 
            // mnuCAMTemplateLibraryPaste
            // 
            this.mnuCAMTemplateLibraryPaste.Name = "mnuCAMTemplateLibraryPaste";
            this.mnuCAMTemplateLibraryPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuCAMTemplateLibraryPaste.Size = new System.Drawing.Size(204, 30);
            this.mnuCAMTemplateLibraryPaste.Text = "Paste";
            this.mnuCAMTemplateLibraryPaste.Click += new System.EventHandler(this.mnuCAMTemplateLibraryPaste_Click);
            // 
            // mnuCAMTemplateLibraryDelete
            // 
            this.mnuCAMTemplateLibraryDelete.Name = "mnuCAMTemplateLibraryDelete";
            this.mnuCAMTemplateLibraryDelete.ShortcutKeyDisplayString = "DEL";
            this.mnuCAMTemplateLibraryDelete.Size = new System.Drawing.Size(204, 30);
            this.mnuCAMTemplateLibraryDelete.Text = "Delete";
            this.mnuCAMTemplateLibraryDelete.Click += new System.EventHandler(this.mnuCAMTemplateLibraryDelete_Click);
            // 
            // mnuCAMTemplateLibraryRename
            // 
            this.mnuCAMTemplateLibraryRename.Name = "mnuCAMTemplateLibraryRename";
            this.mnuCAMTemplateLibraryRename.Size = new System.Drawing.Size(204, 30);
            this.mnuCAMTemplateLibraryRename.Text = "Rename";
            this.mnuCAMTemplateLibraryRename.Click += new System.EventHandler(this.mnuCAMTemplateLibraryRename_Click);
            // 
            // CAMTemplateContextMenu
            // 
            this.CAMTemplateContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.CAMTemplateContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCAMTemplateAddCAMTemplate,
            this.toolStripMenuItem10,
            this.mnuCAMTemplateCut,
            this.mnuCAMTemplateCopy,
            this.mnuCAMTemplatePaste,
            this.mnuCAMTemplatePasteFormat,
            this.mnuCAMTemplateDelete,
            this.mnuCAMTemplateRename,
            this.mnuCAMTemplateSetActive});
            this.CAMTemplateContextMenu.Name = "CAMTemplateContextMenu";
            this.CAMTemplateContextMenu.Size = new System.Drawing.Size(295, 220);
            // 
            // mnuCAMTemplateAddCAMTemplate
            // 
            this.mnuCAMTemplateAddCAMTemplate.Name = "mnuCAMTemplateAddCAMTemplate";
            this.mnuCAMTemplateAddCAMTemplate.Size = new System.Drawing.Size(294, 30);
            this.mnuCAMTemplateAddCAMTemplate.Text = "New CAM style variant";
            this.mnuCAMTemplateAddCAMTemplate.Click += new System.EventHandler(this.mnuCAMTemplateAddCAMTemplate_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(291, 6);
            // 
            // mnuCAMTemplateCut
            // 
            this.mnuCAMTemplateCut.Name = "mnuCAMTemplateCut";
            this.mnuCAMTemplateCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.mnuCAMTemplateCut.Size = new System.Drawing.Size(294, 30);
            this.mnuCAMTemplateCut.Text = "Cut";
            this.mnuCAMTemplateCut.Click += new System.EventHandler(this.mnuCAMTemplateCut_Click);
            // 
            // mnuCAMTemplateCopy
            // 
            this.mnuCAMTemplateCopy.Name = "mnuCAMTemplateCopy";
            this.mnuCAMTemplateCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.mnuCAMTemplateCopy.Size = new System.Drawing.Size(294, 30);
            this.mnuCAMTemplateCopy.Text = "Copy";
            this.mnuCAMTemplateCopy.Click += new System.EventHandler(this.mnuCAMTemplateCopy_Click);
            // 
            // mnuCAMTemplatePaste
            // 
            this.mnuCAMTemplatePaste.Name = "mnuCAMTemplatePaste";
            this.mnuCAMTemplatePaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuCAMTemplatePaste.Size = new System.Drawing.Size(294, 30);
            this.mnuCAMTemplatePaste.Text = "Paste";
            this.mnuCAMTemplatePaste.Click += new System.EventHandler(this.mnuCAMTemplatePaste_Click);
            // 
            // mnuCAMTemplatePasteFormat
            // 
            this.mnuCAMTemplatePasteFormat.Name = "mnuCAMTemplatePasteFormat";
            this.mnuCAMTemplatePasteFormat.ShortcutKeyDisplayString = "Shift+Ctrl+V";
            this.mnuCAMTemplatePasteFormat.Size = new System.Drawing.Size(294, 30);
            this.mnuCAMTemplatePasteFormat.Text = "Paste format";
            this.mnuCAMTemplatePasteFormat.Click += new System.EventHandler(this.mnuCAMTemplatePasteFormat_Click);
            // 
            // mnuCAMTemplateDelete
            // 
            this.mnuCAMTemplateDelete.Name = "mnuCAMTemplateDelete";
            this.mnuCAMTemplateDelete.ShortcutKeyDisplayString = "DEL";
            this.mnuCAMTemplateDelete.Size = new System.Drawing.Size(294, 30);
            this.mnuCAMTemplateDelete.Text = "Delete";
            this.mnuCAMTemplateDelete.Click += new System.EventHandler(this.mnuCAMTemplateDelete_Click);
            // 
            // mnuCAMTemplateRename
            // 
            this.mnuCAMTemplateRename.Name = "mnuCAMTemplateRename";
            this.mnuCAMTemplateRename.Size = new System.Drawing.Size(294, 30);
            this.mnuCAMTemplateRename.Text = "Rename";
            this.mnuCAMTemplateRename.Click += new System.EventHandler(this.mnuCAMTemplateRename_Click);
            // 
            // mnuCAMTemplateSetActive
            // 
            this.mnuCAMTemplateSetActive.Name = "mnuCAMTemplateSetActive";
            this.mnuCAMTemplateSetActive.Size = new System.Drawing.Size(294, 30);
            this.mnuCAMTemplateSetActive.Text = "Set as active";
            this.mnuCAMTemplateSetActive.Click += new System.EventHandler(this.mnuCAMTemplateSetActive_Click);
            // 
            // LayerContextMenu
            // 
            this.LayerContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.LayerContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLayerNewLayer,
            this.mnuLayerSetAsActive,
            this.mnuLayerHide,
            this.mnuLayerHideAllButThis,
            this.mnuLayerShow,
            this.mnuLayerShowAll,
            this.mnuLayerClear,
            this.mnuLayerSelectAllOnLayer,
            this.toolStripMenuItem29,
            this.mnuLayerCut,
            this.mnuLayerCopy,
            this.mnuLayerPaste,
            this.mnuLayerDelete,
            this.mnuLayerRename});
            this.LayerContextMenu.Name = "LayerContextMenu";
            this.LayerContextMenu.Size = new System.Drawing.Size(332, 400);
            // 
            // mnuLayerNewLayer
            // 
            this.mnuLayerNewLayer.Name = "mnuLayerNewLayer";
            this.mnuLayerNewLayer.Size = new System.Drawing.Size(331, 30);
            this.mnuLayerNewLayer.Text = "New layer";
            this.mnuLayerNewLayer.Click += new System.EventHandler(this.mnuLayerNewLayer_Click);
            // 
            // mnuLayerSetAsActive
            // 
            this.mnuLayerSetAsActive.Name = "mnuLayerSetAsActive";
            this.mnuLayerSetAsActive.Size = new System.Drawing.Size(331, 30);
            this.mnuLayerSetAsActive.Text = "Set as active layer";
            this.mnuLayerSetAsActive.Click += new System.EventHandler(this.mnuLayerSetAsActive_Click);
            // 
            // mnuLayerHide
            // 
            this.mnuLayerHide.Name = "mnuLayerHide";
            this.mnuLayerHide.Size = new System.Drawing.Size(331, 30);
            this.mnuLayerHide.Text = "Hide";
            this.mnuLayerHide.Click += new System.EventHandler(this.mnuLayerHide_Click);
            // 
            // mnuLayerHideAllButThis
            // 
            this.mnuLayerHideAllButThis.Name = "mnuLayerHideAllButThis";
            this.mnuLayerHideAllButThis.Size = new System.Drawing.Size(331, 30);
            this.mnuLayerHideAllButThis.Text = "Hide all but this";
            this.mnuLayerHideAllButThis.Click += new System.EventHandler(this.mnuLayerHideAllButThis_Click);
            // 
            // mnuLayerShow
            // 
            this.mnuLayerShow.Name = "mnuLayerShow";
            this.mnuLayerShow.Size = new System.Drawing.Size(331, 30);
            this.mnuLayerShow.Text = "Show";
            this.mnuLayerShow.Click += new System.EventHandler(this.mnuLayerShow_Click);
            // 
            // mnuLayerShowAll
            // 
            this.mnuLayerShowAll.Name = "mnuLayerShowAll";
            this.mnuLayerShowAll.Size = new System.Drawing.Size(331, 30);
            this.mnuLayerShowAll.Text = "Show all";
            this.mnuLayerShowAll.Click += new System.EventHandler(this.mnuLayerShowAll_Click);
            // 
            // mnuLayerClear
            // 
            this.mnuLayerClear.Name = "mnuLayerClear";
            this.mnuLayerClear.Size = new System.Drawing.Size(331, 30);
            this.mnuLayerClear.Text = "Clear";
            this.mnuLayerClear.Click += new System.EventHandler(this.mnuLayerClear_Click);
            // 
            // mnuLayerSelectAllOnLayer
            // 
            this.mnuLayerSelectAllOnLayer.Name = "mnuLayerSelectAllOnLayer";
            this.mnuLayerSelectAllOnLayer.ShortcutKeyDisplayString = "Shift+Ctrl+A";
            this.mnuLayerSelectAllOnLayer.Size = new System.Drawing.Size(331, 30);
            this.mnuLayerSelectAllOnLayer.Text = "Select all on layer";
            this.mnuLayerSelectAllOnLayer.Click += new System.EventHandler(this.mnuLayerSelectAllOnLayer_Click);
            // 
            // toolStripMenuItem29
            // 
            this.toolStripMenuItem29.Name = "toolStripMenuItem29";
            this.toolStripMenuItem29.Size = new System.Drawing.Size(328, 6);
            // 
            // mnuLayerCut
            // 
            this.mnuLayerCut.Name = "mnuLayerCut";
            this.mnuLayerCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.mnuLayerCut.Size = new System.Drawing.Size(331, 30);
            this.mnuLayerCut.Text = "Cut";
            this.mnuLayerCut.Click += new System.EventHandler(this.mnuLayerCut_Click);
            // 
            // mnuLayerCopy
            // 
            this.mnuLayerCopy.Name = "mnuLayerCopy";
            this.mnuLayerCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.mnuLayerCopy.Size = new System.Drawing.Size(331, 30);
            this.mnuLayerCopy.Text = "Copy";
            this.mnuLayerCopy.Click += new System.EventHandler(this.mnuLayerCopy_Click);
            // 
            // mnuLayerPaste
            // 
            this.mnuLayerPaste.Name = "mnuLayerPaste";
            this.mnuLayerPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuLayerPaste.Size = new System.Drawing.Size(331, 30);
            this.mnuLayerPaste.Text = "Paste";
            this.mnuLayerPaste.Click += new System.EventHandler(this.mnuLayerPaste_Click);
            // 
            // mnuLayerDelete
            // 
            this.mnuLayerDelete.Name = "mnuLayerDelete";
            this.mnuLayerDelete.ShortcutKeyDisplayString = "DEL";
            this.mnuLayerDelete.Size = new System.Drawing.Size(331, 30);
            this.mnuLayerDelete.Text = "Delete";
            this.mnuLayerDelete.Click += new System.EventHandler(this.mnuLayerDelete_Click);
            // 
            // mnuLayerRename
            // 
            this.mnuLayerRename.Name = "mnuLayerRename";
            this.mnuLayerRename.Size = new System.Drawing.Size(331, 30);
            this.mnuLayerRename.Text = "Rename";
            this.mnuLayerRename.Click += new System.EventHandler(this.mnuLayerRename_Click);
            // 
            // EntityContextMenu
            // 
            this.EntityContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.EntityContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEntityCut,
            this.mnuEntityCopy,
            this.mnuEntityPaste,
            this.mnuEntityDelete,
            this.mnuEntityEdit});
            this.EntityContextMenu.Name = "EntityContextMenu";
            this.EntityContextMenu.Size = new System.Drawing.Size(189, 154);
            // 
            // mnuEntityCut
            // 
            this.mnuEntityCut.Name = "mnuEntityCut";
            this.mnuEntityCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.mnuEntityCut.Size = new System.Drawing.Size(188, 30);
            this.mnuEntityCut.Text = "Cut";
            this.mnuEntityCut.Click += new System.EventHandler(this.mnuEntityCut_Click);
            // 
            // mnuEntityCopy
            // 
            this.mnuEntityCopy.Name = "mnuEntityCopy";
            this.mnuEntityCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.mnuEntityCopy.Size = new System.Drawing.Size(188, 30);
            this.mnuEntityCopy.Text = "Copy";
            this.mnuEntityCopy.Click += new System.EventHandler(this.mnuEntityCopy_Click);
            // 
            // mnuEntityPaste
            // 
            this.mnuEntityPaste.Name = "mnuEntityPaste";
            this.mnuEntityPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuEntityPaste.Size = new System.Drawing.Size(188, 30);
            this.mnuEntityPaste.Text = "Paste";
            this.mnuEntityPaste.Click += new System.EventHandler(this.mnuEntityPaste_Click);
            // 
            // mnuEntityDelete
            // 
            this.mnuEntityDelete.Name = "mnuEntityDelete";
            this.mnuEntityDelete.ShortcutKeyDisplayString = "DEL";
            this.mnuEntityDelete.Size = new System.Drawing.Size(188, 30);
            this.mnuEntityDelete.Text = "Delete";
            this.mnuEntityDelete.Click += new System.EventHandler(this.mnuEntityDelete_Click);
            // 
            // mnuEntityEdit
            // 
            this.mnuEntityEdit.Name = "mnuEntityEdit";
            this.mnuEntityEdit.Size = new System.Drawing.Size(188, 30);
            this.mnuEntityEdit.Text = "Edit";
            this.mnuEntityEdit.Click += new System.EventHandler(this.mnuEntityEdit_Click);
            // 
            // LayersContextMenu
            // 
            this.LayersContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.LayersContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLayersNewLayer,
            this.mnuLayersPaste});
            this.LayersContextMenu.Name = "LayersContextMenu";
            this.LayersContextMenu.Size = new System.Drawing.Size(162, 64);
            // 
            // mnuLayersNewLayer
            // 
            this.mnuLayersNewLayer.Name = "mnuLayersNewLayer";
            this.mnuLayersNewLayer.Size = new System.Drawing.Size(161, 30);
            this.mnuLayersNewLayer.Text = "New layer";
            this.mnuLayersNewLayer.Click += new System.EventHandler(this.mnuLayersNewLayer_Click);
            // 
            // mnuLayersPaste
            // 
            this.mnuLayersPaste.Name = "mnuLayersPaste";
            this.mnuLayersPaste.Size = new System.Drawing.Size(161, 30);
            this.mnuLayersPaste.Text = "Paste";
            this.mnuLayersPaste.Click += new System.EventHandler(this.mnuLayersPaste_Click);
            // 
            // CBValueContextMenu
            // 
            this.CBValueContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.CBValueContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCBValue_Auto,
            this.mnuCBValue_Default,
            this.mnuCBValue_Value,
            this.toolStripMenuItem15,
            this.mnuCBValue_InheritedStyle});
            this.CBValueContextMenu.Name = "CBValueContextMenu";
            this.CBValueContextMenu.Size = new System.Drawing.Size(196, 130);
            this.CBValueContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.CBValueContextMenu_Opening);
            // 
            // mnuCBValue_Auto
            // 
            this.mnuCBValue_Auto.Name = "mnuCBValue_Auto";
            this.mnuCBValue_Auto.Size = new System.Drawing.Size(195, 30);
            this.mnuCBValue_Auto.Text = "Auto";
            this.mnuCBValue_Auto.Click += new System.EventHandler(this.mnuCBValue_Auto_Click);
            // 
            // mnuCBValue_Default
            // 
            this.mnuCBValue_Default.Name = "mnuCBValue_Default";
            this.mnuCBValue_Default.Size = new System.Drawing.Size(195, 30);
            this.mnuCBValue_Default.Text = "Default";
            this.mnuCBValue_Default.Click += new System.EventHandler(this.mnuCBValue_Default_Click);
            // 
            // mnuCBValue_Value
            // 
            this.mnuCBValue_Value.Name = "mnuCBValue_Value";
            this.mnuCBValue_Value.Size = new System.Drawing.Size(195, 30);
            this.mnuCBValue_Value.Text = "Value";
            this.mnuCBValue_Value.Click += new System.EventHandler(this.mnuCBValue_Value_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(192, 6);
            // 
            // mnuCBValue_InheritedStyle
            // 
            this.mnuCBValue_InheritedStyle.Name = "mnuCBValue_InheritedStyle";
            this.mnuCBValue_InheritedStyle.Size = new System.Drawing.Size(195, 30);
            this.mnuCBValue_InheritedStyle.Text = "Inherited style";
            this.mnuCBValue_InheritedStyle.Click += new System.EventHandler(this.mnuCBValue_InheritedStyle_Click);
            // 
            // PostProcessorCollectionContextMenu
            // 
            this.PostProcessorCollectionContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.PostProcessorCollectionContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPostProcessorsNew,
            this.mnuPostProcessorsRefresh,
            this.mnuPostProcessorsSaveAll,
            this.toolStripMenuItem27,
            this.mnuPostProcessorsPaste});
            this.PostProcessorCollectionContextMenu.Name = "PostProcessorCollectionContextMenu";
            this.PostProcessorCollectionContextMenu.Size = new System.Drawing.Size(244, 130);
            // 
            // mnuPostProcessorsNew
            // 
            this.mnuPostProcessorsNew.Name = "mnuPostProcessorsNew";
            this.mnuPostProcessorsNew.Size = new System.Drawing.Size(243, 30);
            this.mnuPostProcessorsNew.Text = "New post processor";
            this.mnuPostProcessorsNew.Click += new System.EventHandler(this.mnuPostProcessorsNew_Click);
            // 
            // mnuPostProcessorsRefresh
            // 
            this.mnuPostProcessorsRefresh.Name = "mnuPostProcessorsRefresh";
            this.mnuPostProcessorsRefresh.Size = new System.Drawing.Size(243, 30);
            this.mnuPostProcessorsRefresh.Text = "Refresh";
            this.mnuPostProcessorsRefresh.Click += new System.EventHandler(this.mnuPostProcessorsRefresh_Click);
            // 
            // mnuPostProcessorsSaveAll
            // 
            this.mnuPostProcessorsSaveAll.Name = "mnuPostProcessorsSaveAll";
            this.mnuPostProcessorsSaveAll.Size = new System.Drawing.Size(243, 30);
            this.mnuPostProcessorsSaveAll.Text = "Save All";
            this.mnuPostProcessorsSaveAll.Click += new System.EventHandler(this.mnuPostProcessorsSaveAll_Click);
            // 
            // toolStripMenuItem27
            // 
            this.toolStripMenuItem27.Name = "toolStripMenuItem27";
            this.toolStripMenuItem27.Size = new System.Drawing.Size(240, 6);
            // 
            // mnuPostProcessorsPaste
            // 
            this.mnuPostProcessorsPaste.Name = "mnuPostProcessorsPaste";
            this.mnuPostProcessorsPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuPostProcessorsPaste.Size = new System.Drawing.Size(243, 30);
            this.mnuPostProcessorsPaste.Text = "Paste";
            this.mnuPostProcessorsPaste.Click += new System.EventHandler(this.mnuPostProcessorsPaste_Click);
            // 
            // PostProcessorContextMenu
            // 
            this.PostProcessorContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.PostProcessorContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPostProcessorSetDefault,
            this.mnuPostProcessorNew,
            this.mnuPostProcessorSave,
            this.mnuPostProcessorReload,
            this.toolStripMenuItem28,
            this.mnuPostProcessorCut,
            this.mnuPostProcessorCopy,
            this.mnuPostProcessorPaste,
            this.mnuPostProcessorDelete,
            this.mnuPostProcessorRename});
            this.PostProcessorContextMenu.Name = "PostProcessorContextMenu";
            this.PostProcessorContextMenu.Size = new System.Drawing.Size(244, 280);
            // 
            // mnuPostProcessorSetDefault
            // 
            this.mnuPostProcessorSetDefault.Name = "mnuPostProcessorSetDefault";
            this.mnuPostProcessorSetDefault.Size = new System.Drawing.Size(243, 30);
            this.mnuPostProcessorSetDefault.Text = "Set as default";
            this.mnuPostProcessorSetDefault.Click += new System.EventHandler(this.mnuPostProcessorSetDefault_Click);
            // 
            // mnuPostProcessorNew
            // 
            this.mnuPostProcessorNew.Name = "mnuPostProcessorNew";
            this.mnuPostProcessorNew.Size = new System.Drawing.Size(243, 30);
            this.mnuPostProcessorNew.Text = "New post processor";
            this.mnuPostProcessorNew.Click += new System.EventHandler(this.mnuPostProcessorNew_Click);
            // 
            // mnuPostProcessorSave
            // 
            this.mnuPostProcessorSave.Name = "mnuPostProcessorSave";
            this.mnuPostProcessorSave.Size = new System.Drawing.Size(243, 30);
            this.mnuPostProcessorSave.Text = "Save";
            this.mnuPostProcessorSave.Click += new System.EventHandler(this.mnuPostProcessorSave_Click);
            // 
            // mnuPostProcessorReload
            // 
            this.mnuPostProcessorReload.Name = "mnuPostProcessorReload";
            this.mnuPostProcessorReload.Size = new System.Drawing.Size(243, 30);
            this.mnuPostProcessorReload.Text = "Reload";
            this.mnuPostProcessorReload.Click += new System.EventHandler(this.mnuPostProcessorReload_Click);
            // 
            // toolStripMenuItem28
            // 
            this.toolStripMenuItem28.Name = "toolStripMenuItem28";
            this.toolStripMenuItem28.Size = new System.Drawing.Size(240, 6);
            // 
            // mnuPostProcessorCut
            // 
            this.mnuPostProcessorCut.Name = "mnuPostProcessorCut";
            this.mnuPostProcessorCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.mnuPostProcessorCut.Size = new System.Drawing.Size(243, 30);
            this.mnuPostProcessorCut.Text = "Cut";
            this.mnuPostProcessorCut.Click += new System.EventHandler(this.mnuPostProcessorCut_Click);
            // 
            // mnuPostProcessorCopy
            // 
            this.mnuPostProcessorCopy.Name = "mnuPostProcessorCopy";
            this.mnuPostProcessorCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.mnuPostProcessorCopy.Size = new System.Drawing.Size(243, 30);
            this.mnuPostProcessorCopy.Text = "Copy";
            this.mnuPostProcessorCopy.Click += new System.EventHandler(this.mnuPostProcessorCopy_Click);
            // 
            // mnuPostProcessorPaste
            // 
            this.mnuPostProcessorPaste.Name = "mnuPostProcessorPaste";
            this.mnuPostProcessorPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuPostProcessorPaste.Size = new System.Drawing.Size(243, 30);
            this.mnuPostProcessorPaste.Text = "Paste";
            this.mnuPostProcessorPaste.Click += new System.EventHandler(this.mnuPostProcessorPaste_Click);
            // 
            // mnuPostProcessorDelete
            // 
            this.mnuPostProcessorDelete.Name = "mnuPostProcessorDelete";
            this.mnuPostProcessorDelete.ShortcutKeyDisplayString = "DEL";
            this.mnuPostProcessorDelete.Size = new System.Drawing.Size(243, 30);
            this.mnuPostProcessorDelete.Text = "Delete";
            this.mnuPostProcessorDelete.Click += new System.EventHandler(this.mnuPostProcessorDelete_Click);
            // 
            // mnuPostProcessorRename
            // 
            this.mnuPostProcessorRename.Name = "mnuPostProcessorRename";
            this.mnuPostProcessorRename.Size = new System.Drawing.Size(243, 30);
            this.mnuPostProcessorRename.Text = "Rename";
            this.mnuPostProcessorRename.Click += new System.EventHandler(this.mnuPostProcessorRename_Click);
            // 
            // PrintViewContextMenu
            // 
            this.PrintViewContextMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.PrintViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPrintViewOptions,
            this.scaleToolStripMenuItem});
            this.PrintViewContextMenu.Name = "PrintViewContextMenu";
            this.PrintViewContextMenu.Size = new System.Drawing.Size(149, 64);
            // 
            // mnuPrintViewOptions
            // 
            this.mnuPrintViewOptions.Name = "mnuPrintViewOptions";
            this.mnuPrintViewOptions.Size = new System.Drawing.Size(148, 30);
            this.mnuPrintViewOptions.Text = "Options";
            this.mnuPrintViewOptions.Click += new System.EventHandler(this.mnuPrintViewOptions_Click);
            // 
            // scaleToolStripMenuItem
            // 
            this.scaleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPrintView_Scale1to1,
            this.mnuPrintView_ScaleToFit,
            this.mnuPrintView_ScaleFromView,
            this.mnuPrintView_ScaleCustom});
            this.scaleToolStripMenuItem.Name = "scaleToolStripMenuItem";
            this.scaleToolStripMenuItem.Size = new System.Drawing.Size(148, 30);
            this.scaleToolStripMenuItem.Text = "Scale";
            // 
            // mnuPrintView_Scale1to1
            // 
            this.mnuPrintView_Scale1to1.Name = "mnuPrintView_Scale1to1";
            this.mnuPrintView_Scale1to1.Size = new System.Drawing.Size(181, 30);
            this.mnuPrintView_Scale1to1.Text = "Actual Size";
            this.mnuPrintView_Scale1to1.Click += new System.EventHandler(this.mnuPrintView_Scale1to1_Click);
            // 
            // mnuPrintView_ScaleToFit
            // 
            this.mnuPrintView_ScaleToFit.Name = "mnuPrintView_ScaleToFit";
            this.mnuPrintView_ScaleToFit.Size = new System.Drawing.Size(181, 30);
            this.mnuPrintView_ScaleToFit.Text = "To Fit";
            this.mnuPrintView_ScaleToFit.Click += new System.EventHandler(this.mnuPrintView_ScaleToFit_Click);
            // 
            // mnuPrintView_ScaleFromView
            // 
            this.mnuPrintView_ScaleFromView.Name = "mnuPrintView_ScaleFromView";
            this.mnuPrintView_ScaleFromView.Size = new System.Drawing.Size(181, 30);
            this.mnuPrintView_ScaleFromView.Text = "From View";
            this.mnuPrintView_ScaleFromView.Click += new System.EventHandler(this.mnuPrintView_ScaleFromView_Click);
            // 
            // mnuPrintView_ScaleCustom
            // 
            this.mnuPrintView_ScaleCustom.Name = "mnuPrintView_ScaleCustom";
            this.mnuPrintView_ScaleCustom.Size = new System.Drawing.Size(181, 30);
            this.mnuPrintView_ScaleCustom.Text = "Custom";
            this.mnuPrintView_ScaleCustom.Click += new System.EventHandler(this.mnuPrintView_ScaleCustom_Click);
            // 
            // MenuManagerViewContext
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 586);
            this.ContextMenuStrip = this.ViewContextMenu;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "MenuManagerViewContext";
            this.Text = "MenuManagerViewContext";
            this.ViewContextMenu.ResumeLayout(false);
            this.PolylineContextMenu.ResumeLayout(false);
            this.HoldingTabContextMenu.ResumeLayout(false);
            this.MachiningContextMenu.ResumeLayout(false);
            this.PartContextMenu.ResumeLayout(false);
            this.MOPContextMenu.ResumeLayout(false);
            this.MaterialLibraryContextMenu.ResumeLayout(false);
            this.MaterialContextMenu.ResumeLayout(false);
            this.MaterialLibraryCollectionContextMenu.ResumeLayout(false);
            this.ToolLibraryCollectionContextMenu.ResumeLayout(false);
            this.ToolLibraryContextMenu.ResumeLayout(false);
            this.ToolDefinitionContextMenu.ResumeLayout(false);
            this.MachineLibraryCollectionContextMenu.ResumeLayout(false);
            this.MachineLibraryContextMenu.ResumeLayout(false);
            this.MachineDefContextMenu.ResumeLayout(false);
            this.CAMTemplateLibraryCollectionContextMenu.ResumeLayout(false);
            this.CAMTemplateLibraryContextMenu.ResumeLayout(false);
            this.CAMTemplateContextMenu.ResumeLayout(false);
            this.LayerContextMenu.ResumeLayout(false);
            this.EntityContextMenu.ResumeLayout(false);
            this.LayersContextMenu.ResumeLayout(false);
            this.CBValueContextMenu.ResumeLayout(false);
            this.PostProcessorCollectionContextMenu.ResumeLayout(false);
            this.PostProcessorContextMenu.ResumeLayout(false);
            this.PrintViewContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
