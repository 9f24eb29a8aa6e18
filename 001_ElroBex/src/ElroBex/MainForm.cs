/*
 * Runs the main window of a geometry editor: it loads the gob config, builds the menus and docked
 * controls, and hands the message log, tree and property grid to the static gob.ThisApplication
 * hooks. The current document lives in geometryView1.GOBFile, and the tree, the property grid, the
 * scripts window and the tool forms all read it from there. Menu handlers change that document or
 * its selection and then invalidate the view to redraw it. Selection flows from the view to the
 * property grid through SelectionChanged, and grid edits flow back through PropertyValueChanged.
 * The scripts window is created on first use and dropped on close, so every use checks it for
 * null.
 */
using System;
using System.Threading;
using System.IO;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;
using gob;

using Geom;

namespace elrobex {

	public class MainForm :  Form {
		private System.Windows.Forms.Splitter HSplitter;
		private System.Windows.Forms.Splitter VSplitter;
		private System.Windows.Forms.ListBox MessageLog;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuFileOpen;
		private System.Windows.Forms.PropertyGrid ObjectProperties;
		private System.Windows.Forms.MenuItem mnuView;
		private System.Windows.Forms.MenuItem mnuTools;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuHelpAbout;
		private System.Windows.Forms.MenuItem mnuToolsSaveSettings;
		private System.Windows.Forms.MenuItem mnuViewLayers;
		private gob.GeometryView geometryView1;
		private System.Windows.Forms.MenuItem mnuFileNew;
		private System.Windows.Forms.MenuItem mnuFileSave;
		private System.Windows.Forms.MenuItem mnuFileSaveAs;
		private System.Windows.Forms.MenuItem mnuFileExit;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem mnuFileOpenGeometry;
		private System.Windows.Forms.MenuItem mnuFileOpenGerberDrill;
		private System.Windows.Forms.MenuItem mnuToolGeomtryToGCode;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ListBox listBox1;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.MenuItem mnuViewZoomToFit;
		private System.Windows.Forms.MenuItem mnuZoomActualSize;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuViewAntiAlias;
		private System.Windows.Forms.MenuItem mnuToolsBitmapViewer;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.MenuItem mnuScript;
		private System.Windows.Forms.MenuItem mnuScriptOpen;
		private System.Windows.Forms.MenuItem mnuScriptNew;
		private System.Windows.Forms.MenuItem mnuScriptNewJavascript;
		private System.Windows.Forms.MenuItem mnuNewScriptGCode;
		private System.Windows.Forms.MenuItem mnuNewScriptGeometry;
		private System.Windows.Forms.MenuItem mnuViewAxis;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem8;
		private gob.GOBTree treeView1;
		private System.Windows.Forms.MenuItem mnuViewScripts;
		private System.Windows.Forms.MenuItem mnuScriptNewVBScript;
		private System.Windows.Forms.MenuItem mnuToolsSaveSettingsOnExit;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem mnuInsert;
		private System.Windows.Forms.MenuItem mnuInsertCircle;
		private System.Windows.Forms.MenuItem mnuInsertText;
		private System.Windows.Forms.MenuItem mnuInsertArc;
		private System.Windows.Forms.MenuItem mnuInsertRect;
		private System.Windows.Forms.MenuItem mnuToolsOptions;
		private System.Windows.Forms.MenuItem mnuExport;
		private System.Windows.Forms.MenuItem mnuExportDXF;
		private System.Windows.Forms.MenuItem mnuToolsCheckVersion;
		private System.Windows.Forms.MenuItem mnuElroBexWeb;
		/// <summary>
		/// Null until OpenScriptsForm creates the window, and set back to null by Scripts_Closed,
		/// so every caller must test it before use.
		/// </summary>
		public  gob.ScriptTabView Scripts = null;
		private System.Windows.Forms.MenuItem mnuEditConverToPolylines;
		private System.Windows.Forms.MenuItem mnuEditPolylinesExplode;
		private System.Windows.Forms.MenuItem mnuEdit;
		private System.Windows.Forms.MenuItem mnuEditPolyLines;
		private System.Windows.Forms.MenuItem mnuEditPolylineViewPoints;
		private System.Windows.Forms.MenuItem mnuPolyLineReverse;
		private System.Windows.Forms.MenuItem mnuMachining;
		private System.Windows.Forms.MenuItem mnuNew2_5DProfile;
		private System.Windows.Forms.MenuItem mnuPolyLineJoin;
		private System.Windows.Forms.MenuItem mnuToolsClearMessageLog;
		private System.Windows.Forms.MenuItem mnuPolyLineRemoveDuplicatePoints;
		
		/// <summary>
		/// The config is read before the controls are built, and before the menu check marks are
		/// copied from geometryView1 and GOBConfig.Defaults at the end.
		/// </summary>
		public MainForm() {
			
			// Instatiate gob.dll properties class and read config
			gob.GOBConfig.ReadConfigFile();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Redirect gob.dll logging messages to MessageLog
			//
			gob.ThisApplication.TextLogger = MessageLog;

			//
			// Initialise ThisApplication properties
			//
			gob.ThisApplication.TopWindow = this;
			// These static hooks are how gob.dll code reaches this form's tree and property grid
			// without holding a reference to the form.
			gob.ThisApplication.TreeView = treeView1;
			gob.ThisApplication.ObjectProperties= ObjectProperties;

			// Every selection change in the view is pushed into the property grid by
			// geometryView1_SelectionChanged.
			geometryView1.SelectionChanged+= new EventHandler(geometryView1_SelectionChanged);
			
			// Links the view, the tree and the grid so that a selection made in any one of them
			// can reach the others.
			geometryView1.GOBTree = this.treeView1;
			this.treeView1.PropertyGrid = this.ObjectProperties;


			// The check marks start from the live values, so the first toggle in each handler
			// flips the actual current state.
			mnuViewAntiAlias.Checked = geometryView1.AntiAlias;
			mnuViewAxis.Checked = geometryView1.ViewAxis;
			mnuToolsSaveSettingsOnExit.Checked = GOBConfig.Defaults.SaveSettingsOnExit;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.HSplitter = new System.Windows.Forms.Splitter();
			this.VSplitter = new System.Windows.Forms.Splitter();
			this.MessageLog = new System.Windows.Forms.ListBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuFileNew = new System.Windows.Forms.MenuItem();
			this.mnuFileOpen = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuFileSave = new System.Windows.Forms.MenuItem();
			this.mnuFileSaveAs = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuFileOpenGeometry = new System.Windows.Forms.MenuItem();
			this.mnuFileOpenGerberDrill = new System.Windows.Forms.MenuItem();
			this.mnuExport = new System.Windows.Forms.MenuItem();
			this.mnuExportDXF = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.mnuFileExit = new System.Windows.Forms.MenuItem();
			this.mnuEdit = new System.Windows.Forms.MenuItem();
			this.mnuEditPolyLines = new System.Windows.Forms.MenuItem();
			this.mnuEditConverToPolylines = new System.Windows.Forms.MenuItem();
			this.mnuEditPolylinesExplode = new System.Windows.Forms.MenuItem();
			this.mnuEditPolylineViewPoints = new System.Windows.Forms.MenuItem();
			this.mnuPolyLineReverse = new System.Windows.Forms.MenuItem();
			this.mnuView = new System.Windows.Forms.MenuItem();
			this.mnuViewLayers = new System.Windows.Forms.MenuItem();
			this.mnuViewScripts = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuViewZoomToFit = new System.Windows.Forms.MenuItem();
			this.mnuZoomActualSize = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mnuViewAntiAlias = new System.Windows.Forms.MenuItem();
			this.mnuViewAxis = new System.Windows.Forms.MenuItem();
			this.mnuInsert = new System.Windows.Forms.MenuItem();
			this.mnuInsertCircle = new System.Windows.Forms.MenuItem();
			this.mnuInsertText = new System.Windows.Forms.MenuItem();
			this.mnuInsertArc = new System.Windows.Forms.MenuItem();
			this.mnuInsertRect = new System.Windows.Forms.MenuItem();
			this.mnuMachining = new System.Windows.Forms.MenuItem();
			this.mnuNew2_5DProfile = new System.Windows.Forms.MenuItem();
			this.mnuScript = new System.Windows.Forms.MenuItem();
			this.mnuScriptOpen = new System.Windows.Forms.MenuItem();
			this.mnuScriptNew = new System.Windows.Forms.MenuItem();
			this.mnuScriptNewJavascript = new System.Windows.Forms.MenuItem();
			this.mnuScriptNewVBScript = new System.Windows.Forms.MenuItem();
			this.mnuNewScriptGCode = new System.Windows.Forms.MenuItem();
			this.mnuNewScriptGeometry = new System.Windows.Forms.MenuItem();
			this.mnuTools = new System.Windows.Forms.MenuItem();
			this.mnuToolGeomtryToGCode = new System.Windows.Forms.MenuItem();
			this.mnuToolsBitmapViewer = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuToolsSaveSettings = new System.Windows.Forms.MenuItem();
			this.mnuToolsSaveSettingsOnExit = new System.Windows.Forms.MenuItem();
			this.mnuToolsOptions = new System.Windows.Forms.MenuItem();
			this.mnuToolsCheckVersion = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuElroBexWeb = new System.Windows.Forms.MenuItem();
			this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
			this.ObjectProperties = new System.Windows.Forms.PropertyGrid();
			this.geometryView1 = new gob.GeometryView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.treeView1 = new gob.GOBTree();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.mnuPolyLineJoin = new System.Windows.Forms.MenuItem();
			this.mnuToolsClearMessageLog = new System.Windows.Forms.MenuItem();
			this.mnuPolyLineRemoveDuplicatePoints = new System.Windows.Forms.MenuItem();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// HSplitter
			// 
			this.HSplitter.BackColor = System.Drawing.SystemColors.Control;
			this.HSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.HSplitter.Location = new System.Drawing.Point(276, 585);
			this.HSplitter.Name = "HSplitter";
			this.HSplitter.Size = new System.Drawing.Size(656, 4);
			this.HSplitter.TabIndex = 0;
			this.HSplitter.TabStop = false;
			// 
			// VSplitter
			// 
			this.VSplitter.BackColor = System.Drawing.SystemColors.Control;
			this.VSplitter.Location = new System.Drawing.Point(272, 0);
			this.VSplitter.Name = "VSplitter";
			this.VSplitter.Size = new System.Drawing.Size(4, 654);
			this.VSplitter.TabIndex = 1;
			this.VSplitter.TabStop = false;
			// 
			// MessageLog
			// 
			this.MessageLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.MessageLog.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.MessageLog.Location = new System.Drawing.Point(276, 589);
			this.MessageLog.Name = "MessageLog";
			this.MessageLog.Size = new System.Drawing.Size(656, 65);
			this.MessageLog.TabIndex = 2;
			this.MessageLog.DoubleClick += new System.EventHandler(this.MessageLog_DoubleClick);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuFile,
																					  this.mnuEdit,
																					  this.mnuView,
																					  this.mnuInsert,
																					  this.mnuMachining,
																					  this.mnuScript,
																					  this.mnuTools,
																					  this.mnuHelp});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuFileNew,
																					this.mnuFileOpen,
																					this.menuItem6,
																					this.mnuFileSave,
																					this.mnuFileSaveAs,
																					this.menuItem3,
																					this.menuItem2,
																					this.mnuExport,
																					this.menuItem7,
																					this.mnuFileExit});
			this.mnuFile.Text = "&File";
			// 
			// mnuFileNew
			// 
			this.mnuFileNew.Index = 0;
			this.mnuFileNew.Text = "&New";
			this.mnuFileNew.Click += new System.EventHandler(this.mnuFileNew_Click);
			// 
			// mnuFileOpen
			// 
			this.mnuFileOpen.Index = 1;
			this.mnuFileOpen.Text = "&Open";
			this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 2;
			this.menuItem6.Text = "-";
			// 
			// mnuFileSave
			// 
			this.mnuFileSave.Index = 3;
			this.mnuFileSave.Text = "&Save";
			this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
			// 
			// mnuFileSaveAs
			// 
			this.mnuFileSaveAs.Index = 4;
			this.mnuFileSaveAs.Text = "Save &As";
			this.mnuFileSaveAs.Click += new System.EventHandler(this.mnuFileSaveAs_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 5;
			this.menuItem3.Text = "-";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 6;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuFileOpenGeometry,
																					  this.mnuFileOpenGerberDrill});
			this.menuItem2.Text = "Import";
			// 
			// mnuFileOpenGeometry
			// 
			this.mnuFileOpenGeometry.Index = 0;
			this.mnuFileOpenGeometry.Text = "Geometry &File";
			this.mnuFileOpenGeometry.Click += new System.EventHandler(this.mnuFileOpenGeometry_Click);
			// 
			// mnuFileOpenGerberDrill
			// 
			this.mnuFileOpenGerberDrill.Index = 1;
			this.mnuFileOpenGerberDrill.Text = "Gerber &Drill File";
			this.mnuFileOpenGerberDrill.Click += new System.EventHandler(this.mnuFileOpenGerberDrill_Click);
			// 
			// mnuExport
			// 
			this.mnuExport.Index = 7;
			this.mnuExport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuExportDXF});
			this.mnuExport.Text = "Export";
			// 
			// mnuExportDXF
			// 
			this.mnuExportDXF.Index = 0;
			this.mnuExportDXF.Text = "To DXF";
			this.mnuExportDXF.Click += new System.EventHandler(this.mnuExportDXF_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 8;
			this.menuItem7.Text = "-";
			// 
			// mnuFileExit
			// 
			this.mnuFileExit.Index = 9;
			this.mnuFileExit.Text = "E&xit";
			this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
			// 
			// mnuEdit
			// 
			this.mnuEdit.Index = 1;
			this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuEditPolyLines});
			this.mnuEdit.Text = "Edit";
			// 
			// mnuEditPolyLines
			// 
			this.mnuEditPolyLines.Index = 0;
			this.mnuEditPolyLines.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.mnuEditConverToPolylines,
																							 this.mnuEditPolylinesExplode,
																							 this.mnuEditPolylineViewPoints,
																							 this.mnuPolyLineReverse,
																							 this.mnuPolyLineJoin,
																							 this.mnuPolyLineRemoveDuplicatePoints});
			this.mnuEditPolyLines.Text = "Poly Lines";
			// 
			// mnuEditConverToPolylines
			// 
			this.mnuEditConverToPolylines.Index = 0;
			this.mnuEditConverToPolylines.Text = "Convert To Polylines";
			this.mnuEditConverToPolylines.Click += new System.EventHandler(this.mnuEditConverToPolylines_Click);
			// 
			// mnuEditPolylinesExplode
			// 
			this.mnuEditPolylinesExplode.Index = 1;
			this.mnuEditPolylinesExplode.Text = "Explode Polylines";
			this.mnuEditPolylinesExplode.Click += new System.EventHandler(this.mnuEditPolylinesExplode_Click);
			// 
			// mnuEditPolylineViewPoints
			// 
			this.mnuEditPolylineViewPoints.Index = 2;
			this.mnuEditPolylineViewPoints.Text = "View Control Points";
			// 
			// mnuPolyLineReverse
			// 
			this.mnuPolyLineReverse.Index = 3;
			this.mnuPolyLineReverse.Text = "Reverse Direction";
			this.mnuPolyLineReverse.Click += new System.EventHandler(this.mnuPolyLineReverse_Click);
			// 
			// mnuView
			// 
			this.mnuView.Index = 2;
			this.mnuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuViewLayers,
																					this.mnuViewScripts,
																					this.menuItem5,
																					this.mnuViewZoomToFit,
																					this.mnuZoomActualSize,
																					this.menuItem8,
																					this.mnuViewAntiAlias,
																					this.mnuViewAxis});
			this.mnuView.Text = "&View";
			// 
			// mnuViewLayers
			// 
			this.mnuViewLayers.Index = 0;
			this.mnuViewLayers.Text = "&Layers    (ctrl+L)";
			this.mnuViewLayers.Click += new System.EventHandler(this.mnuViewLayers_Click);
			// 
			// mnuViewScripts
			// 
			this.mnuViewScripts.Index = 1;
			this.mnuViewScripts.Text = "Scripts";
			this.mnuViewScripts.Click += new System.EventHandler(this.mnuViewScripts_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// mnuViewZoomToFit
			// 
			this.mnuViewZoomToFit.Index = 3;
			this.mnuViewZoomToFit.Text = "&Zoom To Fit";
			this.mnuViewZoomToFit.Click += new System.EventHandler(this.mnuViewZoomToFit_Click);
			// 
			// mnuZoomActualSize
			// 
			this.mnuZoomActualSize.Index = 4;
			this.mnuZoomActualSize.Text = "Zoom &Actual Size";
			this.mnuZoomActualSize.Click += new System.EventHandler(this.mnuZoomActualSize_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 5;
			this.menuItem8.Text = "-";
			// 
			// mnuViewAntiAlias
			// 
			this.mnuViewAntiAlias.Index = 6;
			this.mnuViewAntiAlias.Text = "Anti Alias";
			this.mnuViewAntiAlias.Click += new System.EventHandler(this.mnuViewAntiAlias_Click);
			// 
			// mnuViewAxis
			// 
			this.mnuViewAxis.Index = 7;
			this.mnuViewAxis.Text = "Show Axis";
			this.mnuViewAxis.Click += new System.EventHandler(this.mnuViewAxis_Click);
			// 
			// mnuInsert
			// 
			this.mnuInsert.Index = 3;
			this.mnuInsert.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuInsertCircle,
																					  this.mnuInsertText,
																					  this.mnuInsertArc,
																					  this.mnuInsertRect});
			this.mnuInsert.Text = "Insert";
			// 
			// mnuInsertCircle
			// 
			this.mnuInsertCircle.Index = 0;
			this.mnuInsertCircle.Text = "Circle";
			this.mnuInsertCircle.Click += new System.EventHandler(this.mnuInsertCircle_Click);
			// 
			// mnuInsertText
			// 
			this.mnuInsertText.Index = 1;
			this.mnuInsertText.Text = "Text";
			this.mnuInsertText.Click += new System.EventHandler(this.mnuInsertText_Click);
			// 
			// mnuInsertArc
			// 
			this.mnuInsertArc.Index = 2;
			this.mnuInsertArc.Text = "Arc";
			this.mnuInsertArc.Click += new System.EventHandler(this.mnuInsertArc_Click);
			// 
			// mnuInsertRect
			// 
			this.mnuInsertRect.Index = 3;
			this.mnuInsertRect.Text = "Rectangle";
			this.mnuInsertRect.Click += new System.EventHandler(this.mnuInsertRect_Click);
			// 
			// mnuMachining
			// 
			this.mnuMachining.Index = 4;
			this.mnuMachining.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuNew2_5DProfile});
			this.mnuMachining.Text = "Machining";
			// 
			// mnuNew2_5DProfile
			// 
			this.mnuNew2_5DProfile.Index = 0;
			this.mnuNew2_5DProfile.Text = "New 2.5D Profile";
			this.mnuNew2_5DProfile.Click += new System.EventHandler(this.mnuNew2_5DProfile_Click);
			// 
			// mnuScript
			// 
			this.mnuScript.Index = 5;
			this.mnuScript.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuScriptOpen,
																					  this.mnuScriptNew});
			this.mnuScript.Text = "Script";
			// 
			// mnuScriptOpen
			// 
			this.mnuScriptOpen.Index = 0;
			this.mnuScriptOpen.Text = "Open";
			this.mnuScriptOpen.Click += new System.EventHandler(this.mnuScriptOpen_Click);
			// 
			// mnuScriptNew
			// 
			this.mnuScriptNew.Index = 1;
			this.mnuScriptNew.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuScriptNewJavascript,
																						 this.mnuScriptNewVBScript,
																						 this.mnuNewScriptGCode,
																						 this.mnuNewScriptGeometry});
			this.mnuScriptNew.Text = "New";
			// 
			// mnuScriptNewJavascript
			// 
			this.mnuScriptNewJavascript.Index = 0;
			this.mnuScriptNewJavascript.Text = "Javascript";
			this.mnuScriptNewJavascript.Click += new System.EventHandler(this.mnuScriptNewJavascript_Click);
			// 
			// mnuScriptNewVBScript
			// 
			this.mnuScriptNewVBScript.Index = 1;
			this.mnuScriptNewVBScript.Text = "VBScript";
			this.mnuScriptNewVBScript.Click += new System.EventHandler(this.mnuScriptNewVBScript_Click);
			// 
			// mnuNewScriptGCode
			// 
			this.mnuNewScriptGCode.Index = 2;
			this.mnuNewScriptGCode.Text = "GCode";
			this.mnuNewScriptGCode.Click += new System.EventHandler(this.mnuNewScriptGCode_Click);
			// 
			// mnuNewScriptGeometry
			// 
			this.mnuNewScriptGeometry.Index = 3;
			this.mnuNewScriptGeometry.Text = "Text Geomtry";
			this.mnuNewScriptGeometry.Click += new System.EventHandler(this.mnuNewScriptGeometry_Click);
			// 
			// mnuTools
			// 
			this.mnuTools.Index = 6;
			this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mnuToolGeomtryToGCode,
																					 this.mnuToolsBitmapViewer,
																					 this.menuItem4,
																					 this.mnuToolsSaveSettings,
																					 this.mnuToolsSaveSettingsOnExit,
																					 this.mnuToolsOptions,
																					 this.mnuToolsCheckVersion,
																					 this.mnuToolsClearMessageLog});
			this.mnuTools.Text = "&Tools";
			// 
			// mnuToolGeomtryToGCode
			// 
			this.mnuToolGeomtryToGCode.Index = 0;
			this.mnuToolGeomtryToGCode.Text = "Geometry to GCode";
			this.mnuToolGeomtryToGCode.Click += new System.EventHandler(this.mnuToolGeomtryToGCode_Click);
			// 
			// mnuToolsBitmapViewer
			// 
			this.mnuToolsBitmapViewer.Index = 1;
			this.mnuToolsBitmapViewer.Text = "Heightmap Generator";
			this.mnuToolsBitmapViewer.Click += new System.EventHandler(this.mnuToolsBitmapViewer_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "-";
			// 
			// mnuToolsSaveSettings
			// 
			this.mnuToolsSaveSettings.Index = 3;
			this.mnuToolsSaveSettings.Text = "Save Settings";
			this.mnuToolsSaveSettings.Click += new System.EventHandler(this.mnuToolsSaveSettings_Click);
			// 
			// mnuToolsSaveSettingsOnExit
			// 
			this.mnuToolsSaveSettingsOnExit.Index = 4;
			this.mnuToolsSaveSettingsOnExit.Text = "Save Settings on Exit";
			this.mnuToolsSaveSettingsOnExit.Click += new System.EventHandler(this.mnuToolsSaveSettingsOnExit_Click);
			// 
			// mnuToolsOptions
			// 
			this.mnuToolsOptions.Index = 5;
			this.mnuToolsOptions.Text = "Options";
			this.mnuToolsOptions.Click += new System.EventHandler(this.mnuToolsOptions_Click);
			// 
			// mnuToolsCheckVersion
			// 
			this.mnuToolsCheckVersion.Index = 6;
			this.mnuToolsCheckVersion.Text = "Check for New Version";
			this.mnuToolsCheckVersion.Click += new System.EventHandler(this.mnuToolsCheckVersion_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.Index = 7;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuElroBexWeb,
																					this.mnuHelpAbout});
			this.mnuHelp.Text = "&Help";
			// 
			// mnuElroBexWeb
			// 
			this.mnuElroBexWeb.Index = 0;
			this.mnuElroBexWeb.Text = "ELROBEX Home Page";
			this.mnuElroBexWeb.Click += new System.EventHandler(this.mnuElroBexWeb_Click);
			// 
			// mnuHelpAbout
			// 
			this.mnuHelpAbout.Index = 1;
			this.mnuHelpAbout.Text = "About";
			this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
			// 
			// ObjectProperties
			// 
			this.ObjectProperties.CommandsVisibleIfAvailable = true;
			this.ObjectProperties.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ObjectProperties.LargeButtons = false;
			this.ObjectProperties.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.ObjectProperties.Location = new System.Drawing.Point(0, 334);
			this.ObjectProperties.Name = "ObjectProperties";
			this.ObjectProperties.Size = new System.Drawing.Size(272, 320);
			this.ObjectProperties.TabIndex = 0;
			this.ObjectProperties.Text = "PropertyGrid";
			this.ObjectProperties.ViewBackColor = System.Drawing.SystemColors.Window;
			this.ObjectProperties.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.ObjectProperties.Validating += new System.ComponentModel.CancelEventHandler(this.ObjectProperties_Validating);
			this.ObjectProperties.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.ObjectProperties_PropertyValueChanged);
			// 
			// geometryView1
			// 
			this.geometryView1.BackColor = System.Drawing.Color.Black;
			this.geometryView1.BackgroundColor = "-16777216";
			this.geometryView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.geometryView1.Location = new System.Drawing.Point(276, 0);
			this.geometryView1.Name = "geometryView1";
			this.geometryView1.Size = new System.Drawing.Size(656, 585);
			this.geometryView1.TabIndex = 1;
			this.geometryView1.TransformScale = 3.779528F;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.splitter1,
																				 this.treeView1,
																				 this.ObjectProperties});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(272, 654);
			this.panel1.TabIndex = 3;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 331);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(272, 3);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.GeometryView = null;
			this.treeView1.GOBFile = null;
			this.treeView1.HideSelection = false;
			this.treeView1.ImageIndex = -1;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.PropertyGrid = null;
			this.treeView1.SelectedImageIndex = -1;
			this.treeView1.Size = new System.Drawing.Size(272, 334);
			this.treeView1.TabIndex = 2;
			// 
			// listBox1
			// 
			this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox1.Location = new System.Drawing.Point(0, 0);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(200, 654);
			this.listBox1.TabIndex = 0;
			// 
			// mnuPolyLineJoin
			// 
			this.mnuPolyLineJoin.Index = 4;
			this.mnuPolyLineJoin.Text = "Join PolyLines";
			this.mnuPolyLineJoin.Click += new System.EventHandler(this.mnuPolyLineJoin_Click);
			// 
			// mnuToolsClearMessageLog
			// 
			this.mnuToolsClearMessageLog.Index = 7;
			this.mnuToolsClearMessageLog.Text = "Clear Message Log";
			this.mnuToolsClearMessageLog.Click += new System.EventHandler(this.mnuToolsClearMessageLog_Click);
			// 
			// mnuPolyLineRemoveDuplicatePoints
			// 
			this.mnuPolyLineRemoveDuplicatePoints.Index = 5;
			this.mnuPolyLineRemoveDuplicatePoints.Text = "Remove Duplicate Points";
			this.mnuPolyLineRemoveDuplicatePoints.Click += new System.EventHandler(this.mnuPolyLineRemoveDuplicatePoints_Click);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(932, 654);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.geometryView1,
																		  this.HSplitter,
																		  this.MessageLog,
																		  this.VSplitter,
																		  this.panel1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.Text = "ELROBEX!";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() {
			// Runs the message loop until the main form closes.
			Application.Run(new MainForm());
		}
		
		/// <summary>
		/// Picks a reader from the file extension: .gob opens into the current GOBFile, .dxf builds
		/// a new GOBFile through DXFFile2, and any other extension is read as GCode. On success the
		/// view is reset and refit, and the tree is rebound. Exceptions are shown in a message box,
		/// and the cursor is restored on every path.
		/// </summary>
		private void OpenFile(string filename) {
			bool success = false;
			// Clears old messages so the log shows only what this load reports.
			gob.ThisApplication.ClearLogMessages();
			Cursor oldCursor = Cursor;
			Cursor = Cursors.WaitCursor;
			
			try {
				// The extension test ignores case, so "PART.GOB" and "part.gob" both take the GOB
				// branch.
				if (filename.ToLower().EndsWith(".gob")) {
					//	GOBBin File
					if (geometryView1.GOBFile == null) {
						geometryView1.GOBFile = new GOBFile();
					}
					success = geometryView1.GOBFile.Open(filename);
				}
				else {
					if (filename.ToLower().EndsWith(".dxf")) {
						//	DXF File
						DXFFile2 dxf = new DXFFile2();
						dxf.ReadFile(filename);
						// The DXF branch replaces the document with a fresh GOBFile and fills it
						// from the parsed DXF.
						geometryView1.GOBFile = new GOBFile();
						dxf.ExtractGeometry(geometryView1.GOBFile);
						
						// The name keeps only the file part of the path, so "dir\part.dxf" becomes
						// "part.dxf".
						FileInfo fi = new FileInfo(filename);
						geometryView1.GOBFile.Name = fi.Name;
						success = true;
					}
					else {
						//	else its GCode
						GCodeGOBFile gcf = new GCodeGOBFile();
						((GOBFile)gcf).ReadFile(filename);
						// The GCode reader is itself a GOBFile subclass, so the view stores it as
						// the document directly.
						geometryView1.GOBFile = (GOBFile) gcf;
						
						FileInfo fi = new FileInfo(filename);
						geometryView1.GOBFile.Name = fi.Name;
						success = true;
					}
				}

				// Invalidate followed by Update forces the repaint now, instead of waiting for the
				// next paint message.
				if (success) {
					geometryView1.ResetTranslations();
					geometryView1.ZoomToFit();
					geometryView1.Invalidate();
					geometryView1.Update();
					// The tree must be rebound here because the DXF and GCode branches install a
					// new document object.
					treeView1.GOBFile = geometryView1.GOBFile;
					treeView1.GeometryView = geometryView1;
				}
				// Runs whether or not success is set, so a freshly loaded document starts out
				// unmodified.
				geometryView1.GOBFile.Modified = false;
			}
			catch (System.Exception ex) {
				MessageBox.Show(this, ex.Message);
			}
			finally {
				// Restores the saved cursor on the error path as well as the normal one.
				Cursor = oldCursor;
			}
		}

	
		private void mnuFileOpen_Click(object sender, System.EventArgs e) {

			// A false result from CheckModified means the current document must stay open, so no
			// dialog is shown.
			if (geometryView1.GOBFile != null) 
				if (!geometryView1.GOBFile.CheckModified()) return;

			OpenFileDialog dlg = new OpenFileDialog();
			// The first filter entry joins all the supported extensions; the later entries narrow
			// the list to one format.
			dlg.Filter = "All Geometry Files|*.gob;*.dxf;*.tap;*.nc|GOB Files (*.gob)|*.gob|DXF Files (*.dxf)|*.dxf|Gcode (*.tap; *.nc)|*.tap;*.nc|All Files (*.*)|*.*";
			dlg.DefaultExt = ".gob";

			if (dlg.ShowDialog(this) == DialogResult.OK) {
				OpenFile(dlg.FileName);
			}
		}
		
		/// <summary>
		/// Writes the in-memory GOBConfig settings, including any toggles changed through the View
		/// menu.
		/// </summary>
		private void mnuToolsSaveSettings_Click(object sender, System.EventArgs e) {
			gob.GOBConfig.WriteConfigFile();
		}

		/// <summary>
		/// Same action as the Ctrl+L shortcut handled in MainForm_KeyDown.
		/// </summary>
		private void mnuViewLayers_Click(object sender, System.EventArgs e) {
			geometryView1.OpenLayersUI();
		}

		/// <summary>
		/// Builds the about text from the executing assembly's version. Build counts days after a
		/// fixed base date and Revision counts two-second steps, so Build 100 and Revision 21600
		/// give 100 days plus 43200 seconds, which is 12 hours into that day.
		/// </summary>
		private void mnuHelpAbout_Click(object sender, System.EventArgs e) {
			Version CLRversion = Environment.Version;
			
			// Grab the version and build date of elrobex.exe
			Version builddate = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			DateTime localdate, bdate;

			DateTime t1 = new DateTime(2000,1,1,0,0,0); 
			t1 = t1.AddDays( builddate.Build );
			bdate = t1.AddSeconds( builddate.Revision * 2 );
			
			// Adds one hour when the computed moment falls inside daylight saving time for the
			// machine's current time zone.
			if (TimeZone.IsDaylightSavingTime( bdate, TimeZone.CurrentTimeZone.GetDaylightChanges(bdate.Year) ) ) {
				bdate = bdate.AddHours(1.0);
			}

			string MsgDetails = string.Format( "ELROBEX  [Beta {0}.{1}]\n\nCopyright © 2005 Sam Holt [Workbench]\n\n", builddate.Major, builddate.Minor);
			MsgDetails += "Name : " + Application.ProductName;
			MsgDetails += "\nVersion : " + Application.ProductVersion;
			MsgDetails += "\nBuild Date: " + bdate.ToString();
			MsgDetails += "\ngob.dll Version: " + gob.GOBConfig.Version;
			MsgDetails += "\nFramework Version : " + CLRversion.ToString();
			
			MessageBox.Show(this, MsgDetails, "ELROBEX!", MessageBoxButtons.OK , MessageBoxIcon.Information );
		}

		/// <summary>
		/// KeyPreview is set in InitializeComponent, so Ctrl+L reaches this handler even when a
		/// child control has focus.
		/// </summary>
		private void MainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {

			if (e.Modifiers == Keys.Control && e.KeyCode == Keys.L) 
				geometryView1.OpenLayersUI();
		}

		/// <summary>
		/// Closing is cancelled if either the document or the scripts window declines through
		/// CheckModified. Settings are written only after both checks pass, so a cancelled close
		/// saves nothing.
		/// </summary>
		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			
			if (!geometryView1.GOBFile.CheckModified()) {
				e.Cancel = true;
				return;
			}
			
			if (Scripts != null) {
				if (!Scripts.CheckModified()) {
					e.Cancel = true;
					return;
				}
			}

			// Follows the flag toggled by mnuToolsSaveSettingsOnExit_Click.
			if (gob.GOBConfig.Defaults.SaveSettingsOnExit) 
				gob.GOBConfig.WriteConfigFile();

		}

		/// <summary>
		/// Lets a log entry that starts with a line reference jump to that line in the current
		/// script.
		/// </summary>
		private void MessageLog_DoubleClick(object sender, System.EventArgs e) {
			string selectedItem = (string) MessageLog.SelectedItem;
			if (selectedItem == null) return;
			
			System.Text.RegularExpressions.Regex regEx;
			System.Text.RegularExpressions.Match m;

			// Matches entries such as "Line = 12" or "Line=12" at the start of the text and
			// captures the digits.
			regEx = new System.Text.RegularExpressions.Regex( @"^Line\s*=\s*([0-9]+)" );
			
			m = regEx.Match(selectedItem);

			if (m.Success) {
				// Converts the one-based line in the message to zero-based, so "Line = 12" goes to
				// index 11, and "Line = 0" gives -1, which is rejected.
				int line = int.Parse(m.Groups[1].ToString()) - 1;
				if (line < 0) return;
				
				if (Scripts != null && Scripts.CurrentScript != null) {
					Scripts.CurrentScript.GotoLine(line);
				}
			}
		}

		/// <summary>
		/// Creates a document only if none exists, then clears it with NewFile and rebinds the tree
		/// to it.
		/// </summary>
		private void mnuFileNew_Click(object sender, System.EventArgs e) {
			if (geometryView1.GOBFile == null) {
				geometryView1.GOBFile = new GOBFile();
			}
			geometryView1.GOBFile.NewFile();
			geometryView1.ResetTranslations();
			geometryView1.Invalidate();
			geometryView1.Update();
			treeView1.GOBFile = geometryView1.GOBFile;
			treeView1.GeometryView = geometryView1;
		}

		private void mnuFileSave_Click(object sender, System.EventArgs e) {
			if (geometryView1.GOBFile != null) geometryView1.GOBFile.Save();
		}

		private void mnuFileSaveAs_Click(object sender, System.EventArgs e) {
			if (geometryView1.GOBFile != null) geometryView1.GOBFile.SaveAs();
		}

		/// <summary>
		/// Only the scripts window is asked about unsaved changes before Application.Exit is
		/// called.
		/// </summary>
		private void mnuFileExit_Click(object sender, System.EventArgs e) {
			if (Scripts != null) {
				if (!Scripts.CheckModified()) {
					return;
				}
			}
			Application.Exit();
		}

		/// <summary>
		/// The import is handled by the scripts window, opened in the text-geometry language.
		/// </summary>
		private void mnuFileOpenGeometry_Click(object sender, System.EventArgs e) {
			OpenScriptsForm(); 
			Scripts.OpenFile(ScriptLanguages.TextGeometry);
		}

		/// <summary>
		/// Same route as the geometry import, with the GerberDrill language.
		/// </summary>
		private void mnuFileOpenGerberDrill_Click(object sender, System.EventArgs e) {
			OpenScriptsForm();
			Scripts.OpenFile(ScriptLanguages.GerberDrill);
		}

		/// <summary>
		/// Expects geometryView1 to already hold a GOBFile here, because NewFile is called on it
		/// without a null check.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e) {
			geometryView1.GOBFile.NewFile();
			
			// args[0] is the program itself, so args[1] is the first real argument. An existing
			// file passed there is opened and the method returns, which skips the default file,
			// the tree binding below and the version check.
			string[] args = Environment.GetCommandLineArgs();

			if (args.Length > 1 && File.Exists(args[1])) {
				OpenFile(args[1]);
				return;
			}

			try {
				string defaultFile = System.Configuration.ConfigurationSettings.AppSettings["DefaultFile"];
				if (defaultFile != string.Empty) {
					
					// The DefaultFile setting has the form "path|TYPE". Only a value that splits
					// into exactly two parts is used, and TYPE is matched without regard to case.
					string[] tokens = defaultFile.Split( new char[] { '|' });
				
					if (tokens.Length == 2) {
					
						// For example, "scripts\a.js|javascript" becomes JAVASCRIPT and is opened
						// and compiled as a hidden script, while GOB, DXF and any unknown type go
						// through OpenFile.
						switch (tokens[1].ToUpper()) {
							case "GOB":
							case "DXF":
								OpenFile(tokens[0]);
								break;
							case "JAVASCRIPT":
								OpenScript(tokens[0],true, false);
								break;
							case "GEOM":
								OpenScript(tokens[0],true, false);
								break;
							default:
								OpenFile(tokens[0]);
								// An unknown type returns here, unlike the other cases, so the
								// tree binding and version check below are skipped.
								return;
						}
					}
				}
			}
			catch (System.Exception ex) {
				// Errors reading or opening the default file go to the log at level 0 and do not
				// stop startup.
				ThisApplication.AddLogMessage( 0 , ex.Message );
			}

			treeView1.GOBFile = geometryView1.GOBFile;
			treeView1.GeometryView = geometryView1;

			// The check runs on its own thread so that network access does not hold up the form as
			// it loads.
			if (GOBConfig.Defaults.CheckVersionAtStart) 
				StartCheckForNewVersion();
	
		}

		/// <summary>
		/// Opens a modeless GCode tool window owned by this form and working on the shared view.
		/// </summary>
		private void mnuToolGeomtryToGCode_Click(object sender, System.EventArgs e) {
			GCodeUI gcodeui = new GCodeUI();
			gcodeui.Owner = this;
			gcodeui.GeometryView = geometryView1;
			gcodeui.Show();
		}

		/// <summary>
		/// The JScriptHost singleton gets the current document before loading, so the script acts
		/// on it. The view is refreshed only when LoadScript reports success.
		/// </summary>
		public void RunScript( String filename ) {
			
			JScriptHost.Instance.CurrentGOB = geometryView1.GOBFile;
							
			if (JScriptHost.Instance.LoadScript(filename)) {
				JScriptHost.Instance.RunScript();
				geometryView1.Refresh();
			}
		}
		
		private void mnuViewZoomToFit_Click(object sender, System.EventArgs e) {
			geometryView1.ZoomToFit();
			geometryView1.Invalidate();
			geometryView1.Update();
		}

		private void mnuZoomActualSize_Click(object sender, System.EventArgs e) {
			geometryView1.ZoomToActualSize();
			geometryView1.Invalidate();
			geometryView1.Update();
		}

		/// <summary>
		/// Flips the check mark first and then copies it to the view and to GOBConfig.Defaults, so
		/// a later save of the settings keeps the choice.
		/// </summary>
		private void mnuViewAntiAlias_Click(object sender, System.EventArgs e) {
			mnuViewAntiAlias.Checked = !mnuViewAntiAlias.Checked;
			geometryView1.AntiAlias = mnuViewAntiAlias.Checked; 
			geometryView1.Invalidate();
			geometryView1.Update();
			gob.GOBConfig.Defaults.AntiAlias = geometryView1.AntiAlias;
		}

		private void mnuToolsBitmapViewer_Click(object sender, System.EventArgs e) {
			gob.BitmapViewer frmBitmapViewer = new gob.BitmapViewer();
			frmBitmapViewer.Owner = this;
			frmBitmapViewer.GeometryView = geometryView1;
			frmBitmapViewer.Show();
		}

		private void mnuScriptOpen_Click(object sender, System.EventArgs e) {
			OpenScriptsForm();
			Scripts.OpenFile();
		}

		/// <summary>
		/// Opens a script file in the scripts window, optionally compiles it, and hides the window
		/// when Show is false, as MainForm_Load does for a default script.
		/// </summary>
		public void OpenScript(string filename, bool compile, bool Show) {
			OpenScriptsForm();
			Scripts.OpenFile(filename);
			if (compile) Scripts.Compile();
			if (!Show) Scripts.Visible = false;
		}
		
		
		/// <summary>
		/// The selected primitives are copied into a new object array for SelectedObjects. An empty
		/// selection sets null, which clears the grid.
		/// </summary>
		private void geometryView1_SelectionChanged( System.Object sender, System.EventArgs e ) {
			//	The selection has changed : Update the properties window
			if (geometryView1.SelectedPrimitives.Count == 0) {
				ObjectProperties.SelectedObjects = null;
			}
			else {
				object[] o = new object[geometryView1.SelectedPrimitives.Count];
				geometryView1.SelectedPrimitives.CopyTo(o, 0);
				ObjectProperties.SelectedObjects = o;
			}

		}


		private void ObjectProperties_PropertyValueChanged( object s, System.Windows.Forms.PropertyValueChangedEventArgs e ) {
			
			// Calls Update on every edited object whose type is derived from GOBPrimitive, then
			// invalidates the view so the edit is drawn.
			foreach (object o in ObjectProperties.SelectedObjects) {
					
				if (o.GetType().IsSubclassOf(typeof(GOBPrimitive)))
					((GOBPrimitive)o).Update();
				geometryView1.Invalidate();
			}	
		}

		private void mnuScriptNewJavascript_Click(object sender, System.EventArgs e) {
			OpenScriptsForm();
			Scripts.NewJavascript();
		}

		/// <summary>
		/// Same toggle-and-persist pattern as the anti-alias handler, applied to ViewAxis.
		/// </summary>
		private void mnuViewAxis_Click(object sender, System.EventArgs e) {
			mnuViewAxis.Checked = !mnuViewAxis.Checked;
			geometryView1.ViewAxis = mnuViewAxis.Checked; 
			geometryView1.Invalidate();
			geometryView1.Update();
			gob.GOBConfig.Defaults.ViewAxis = geometryView1.ViewAxis;  
		}
		
		/// <summary>
		/// Creates the scripts window on first use, wired to the shared view and tree, owned by
		/// this form and hooked to Scripts_Closed. Later calls only make it visible again. It
		/// returns true in every case, so callers may use Scripts right after it.
		/// </summary>
		private bool OpenScriptsForm() {
			

			if (Scripts == null) {
				Scripts = new ScriptTabView();
				Scripts.GeometryView = geometryView1;
				Scripts.GOBTree = this.treeView1;
				Scripts.Owner = this;
				Scripts.Closed += new EventHandler(Scripts_Closed);
				Scripts.Show();
			}
			
			else if (!Scripts.Visible) {
				Scripts.Visible = true;
			}

			return true;
		}

		/// <summary>
		/// Dropping the reference makes the next OpenScriptsForm call build a fresh window.
		/// </summary>
		private void Scripts_Closed(object sender, System.EventArgs e) {
			Scripts = null;
		}

		/// <summary>
		/// Also restores a minimized window before giving it focus.
		/// </summary>
		private void mnuViewScripts_Click(object sender, System.EventArgs e) {
			if (Scripts == null) {
				OpenScriptsForm();
			} else {
				if (!Scripts.Visible) Scripts.Visible = true;
				if (Scripts.WindowState == FormWindowState.Minimized)
					Scripts.WindowState = FormWindowState.Normal;
			}
			Scripts.Focus();
		}

		private void mnuScriptNewVBScript_Click(object sender, System.EventArgs e) {
			OpenScriptsForm();
			Scripts.NewVBScript();
		}

		private void mnuNewScriptGCode_Click(object sender, System.EventArgs e) {
			OpenScriptsForm();
			Scripts.NewGCode();
		}

		private void mnuNewScriptGeometry_Click(object sender, System.EventArgs e) {
			OpenScriptsForm();
			Scripts.NewTextGeometry();
		}

		private void mnuToolsSaveSettingsOnExit_Click(object sender, System.EventArgs e) {
			mnuToolsSaveSettingsOnExit.Checked = !mnuToolsSaveSettingsOnExit.Checked;
			gob.GOBConfig.Defaults.SaveSettingsOnExit = mnuToolsSaveSettingsOnExit.Checked;  
		}

		/// <summary>
		/// The four insert handlers share one pattern: add the primitive, clear the selection, set
		/// its Selected flag and add it to SelectedPrimitives so both stay in step, then show it in
		/// the grid.
		/// </summary>
		private void mnuInsertCircle_Click(object sender, System.EventArgs e) {
			GOBCircle circle = new GOBCircle(0f,0f,10f);
			geometryView1.GOBFile.Add(circle);
			geometryView1.ClearSelections();
			circle.Selected = true;
			geometryView1.SelectedPrimitives.Add(circle);
			ObjectProperties.SelectedObject = circle;
			geometryView1.Invalidate();
		}

		private void mnuInsertText_Click(object sender, System.EventArgs e) {
			GOBText text = new GOBText(new Point2F(0f,0f),"Hello World!",10f);
			text.TextAlignmentH = TextAlignmentH.Center;
			text.TextAlignmentV = TextAlignmentV.Middle;
			geometryView1.GOBFile.Add(text);
			geometryView1.ClearSelections();
			text.Selected = true;
			geometryView1.SelectedPrimitives.Add(text);
			ObjectProperties.SelectedObject = text;
			geometryView1.Invalidate();
		}

		private void mnuInsertArc_Click(object sender, System.EventArgs e) {
			GOBArc arc = new GOBArc(new Point2F(0f,0f), 
									new Point2F(5f,0f),
									new Point2F(-5f,0f),
									GOBArc.Direction.CounterClockwise);
			geometryView1.GOBFile.Add(arc);
			geometryView1.ClearSelections();
			arc.Selected = true;
			geometryView1.SelectedPrimitives.Add(arc);
			ObjectProperties.SelectedObject = arc;
			geometryView1.Invalidate();
		}

		private void mnuInsertRect_Click(object sender, System.EventArgs e) {
			GOBRectangle rect = new GOBRectangle(new PointF(-5f,-5f), new PointF(5f,5f));
			geometryView1.GOBFile.Add(rect);
			geometryView1.ClearSelections();
			rect.Selected = true;
			geometryView1.SelectedPrimitives.Add(rect);
			ObjectProperties.SelectedObject = rect;
			geometryView1.Invalidate();
		}

		/// <summary>
		/// The grid edits GOBConfig.Defaults directly. After the modal dialog closes, the view
		/// reloads its settings through ReadAppConfig so the changes take effect.
		/// </summary>
		private void mnuToolsOptions_Click(object sender, System.EventArgs e) {
			System.Windows.Forms.PropertyGrid pg = new System.Windows.Forms.PropertyGrid();
			pg.SelectedObject = GOBConfig.Defaults;
			ControlWrapper wrapper = new ControlWrapper(pg);
			wrapper.Text = "ELROBEX Options";
			wrapper.ShowDialog(this);
			geometryView1.ReadAppConfig();
			geometryView1.Invalidate();
		}

		/// <summary>
		/// The suggested file name is the document name with ".dxf" appended. The DXF is built in
		/// memory from the document and written only after the user confirms.
		/// </summary>
		private void mnuExportDXF_Click(object sender, System.EventArgs e) {
			
			if (geometryView1.GOBFile == null) return;

			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "DXF Files (*.dxf)|*.dxf|All Files (*.*)|*.*";
			dlg.FileName = geometryView1.GOBFile.Name + ".dxf";
			dlg.DefaultExt = ".dxf";

			if (dlg.ShowDialog(this) == DialogResult.OK) {
				DXFFile2 dxf = new DXFFile2();
				dxf.GeometryToDXF(geometryView1.GOBFile);
				dxf.WriteToFile( dlg.FileName );
			}
		}

		private void CheckForNewVersion() {
			try {
				WebClient VersionWeb = new WebClient();
		
				// Give me the current version!
				byte[] VersionData = VersionWeb.DownloadData(@"http://www.cam-workbench.example/ELROBEX/ver");
				Version NewVersion = new Version(System.Text.Encoding.ASCII.GetString(VersionData));		
				Version LocalVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

				if (NewVersion.CompareTo(LocalVersion) > 0) {
					string sMessage = string.Format("A newer version is available [{0}].\r\nWould you like to download it?",NewVersion.ToString());
					if (ThisApplication.MsgBox( sMessage, MessageBoxButtons.YesNo) == DialogResult.Yes ) {
						Process.Start(@"http://www.cam-workbench.example/ELROBEX/download.htm");
					}
				}
				else {
					ThisApplication.AddLogMessage(2,"Version is up to date.");
				}
			}
			catch (Exception ex) {
				ThisApplication.AddLogMessage( 0 , string.Format("Version Check Error : {0}", ex.Message ) );
			}

		}

		/// <summary>
		/// Runs the check on a new thread, as MainForm_Load does at startup.
		/// </summary>
		public void StartCheckForNewVersion() {
			Thread t = new Thread( new ThreadStart( CheckForNewVersion ));
			t.Start();
		}

		/// <summary>
		/// When chosen from the menu, the check runs on the calling thread and blocks the window
		/// until the download finishes.
		/// </summary>
		private void mnuToolsCheckVersion_Click(object sender, System.EventArgs e) {
			CheckForNewVersion();
		}

		private void mnuElroBexWeb_Click(object sender, System.EventArgs e) {
			Process.Start(@"http://www.cam-workbench.example/ELROBEX/");
		}

		/// <summary>
		/// Works in two phases. First it walks each layer and builds polyline versions of the
		/// selected primitives; then it adds the new ones to the layers and removes the originals,
		/// so no layer's collection changes while it is being enumerated.
		/// </summary>
		private void mnuEditConverToPolylines_Click(object sender, System.EventArgs e) {
			// Loop through all the primitives in all the layers
			// Collect selected ones - Add polylines, remove selected ones
			
			int selectedCount = 0;

			ArrayList oldPrimitives = new ArrayList();
			ArrayList newPrimitives = new ArrayList();
			ArrayList allPolyLines = new ArrayList();
			Hashtable layerLookUp = new Hashtable();

			foreach (GOBLayer layer in geometryView1.GOBFile.Layers) {
				
				newPrimitives.Clear();
			
				foreach (GOBPrimitive p in layer.Primitives) {
					if (p.Selected) {
						
						selectedCount++;

						if (p is GOBLine) {
							newPrimitives.Add( ((GOBLine)p).ToPolyLine() );
							oldPrimitives.Add(p);
						}
						else if (p is GOBArc) {
							newPrimitives.Add( ((GOBArc)p).ToPolyLine() );
							oldPrimitives.Add(p);
						}
						else if (p is GOBPolyLine) {
							// Ignore
							ThisApplication.AddLogMessage(2,"PolyLine->Polyline ignored");
						}
						else if (p is GOBText) {
							// Text can produce several polylines, one per outline, with curve
							// detail set by TextCurveSteps.
							foreach (GOBPolyLine pl in ((GOBText)p).ToPolyLineArray(GOBConfig.Defaults.GeometryToGCode.TextCurveSteps)) {
								newPrimitives.Add(pl);
							}
							oldPrimitives.Add(p);
						}
						else if (p is GOBCircle) {
							newPrimitives.Add( ((GOBCircle)p).ToPolyLine() );
							oldPrimitives.Add(p);
						}
						else if (p is GOBRectangle) {
							newPrimitives.Add( ((GOBRectangle)p).ToPolyLine() );
							oldPrimitives.Add(p);
						}
						else if (p is GOBSpline) {
							
							// Splines are flattened using the document's machining tolerance.
							newPrimitives.Add( ((GOBSpline)p).ToPolyLineNew( geometryView1.GOBFile.MachiningOptions.Tolerance ));
							oldPrimitives.Add(p);
						}
						else {
							ThisApplication.AddLogMessage(1,string.Format("{0}->PolyLine not supported", p.GetType().Name));
						}
						
					}
				}

				if (newPrimitives.Count > 0) {
					// A clone is stored because newPrimitives is cleared and reused for the next
					// layer.
					layerLookUp.Add(layer, newPrimitives.Clone() );
					
				}
				
				// Collects every new polyline across all layers so they can be selected once the
				// loop ends.
				allPolyLines.AddRange( newPrimitives );
			}

			//	Phase 2 : Copy all the new primitives across - and remove the old ones

			ArrayList pls;

			// Each layer gets back only the polylines made from its own primitives.
			foreach (GOBLayer layer in layerLookUp.Keys) {
				pls = (ArrayList) layerLookUp[layer];

				foreach (GOBPrimitive p in pls) {
					layer.Primitives.Add(p);
				}
			}

			// Originals are removed through the document rather than the layer, after every layer
			// has been fully read.
			foreach (GOBPrimitive p in oldPrimitives) {
				geometryView1.GOBFile.RemovePrimitive(p);
			}

			geometryView1.ClearSelections();

			foreach (GOBPrimitive p in allPolyLines) {
				p.Selected = true;
				geometryView1.SelectedPrimitives.Add(p);
			}

			// The grid receives every new polyline at once, in the same order as the view's
			// selection.
			ObjectProperties.SelectedObjects = (object[]) allPolyLines.ToArray(typeof(object));
			geometryView1.Invalidate();
		}

		/// <summary>
		/// Replaces each selected polyline with the primitives returned by ToPrimitives. The new
		/// primitives are added after the inner loop ends, so the layer is not changed during its
		/// own enumeration. The selection is cleared, so none of the results are selected.
		/// </summary>
		private void mnuEditPolylinesExplode_Click(object sender, System.EventArgs e) {
			int selectedCount = 0;

			ArrayList oldPrimitives = new ArrayList();
			ArrayList newPrimitives = new ArrayList();

			foreach (GOBLayer layer in geometryView1.GOBFile.Layers) {
				newPrimitives.Clear();
			
				foreach (GOBPrimitive p in layer.Primitives) {

					if (p.Selected) {
						selectedCount++;

						if (p is GOBPolyLine) {
							foreach (GOBPrimitive res in ((GOBPolyLine)p).ToPrimitives() ) {
								newPrimitives.Add( res );
							}
							oldPrimitives.Add(p);
						}
					}
				}
				
				foreach (GOBPrimitive np in newPrimitives) {
					layer.Primitives.Add(np);
				}
			}
			
			foreach (GOBPrimitive p in oldPrimitives) {
				geometryView1.GOBFile.RemovePrimitive(p);
			}

			geometryView1.ClearSelections();

			geometryView1.Invalidate();
		}

		/// <summary>
		/// Reverses only the polylines in the selection and logs a warning when none are found.
		/// </summary>
		private void mnuPolyLineReverse_Click(object sender, System.EventArgs e) {
			
			int primitvecount = 0;

			foreach (object o in geometryView1.SelectedPrimitives) {	
				if (o is GOBPolyLine) {
					primitvecount++;
					((GOBPolyLine)o).Reverse();
				}
			}

			if (primitvecount == 0) {
				ThisApplication.AddLogMessage(1,"No polylines detected!");
				return;
			}
			
			geometryView1.Invalidate();
		}

		private void mnuNew2_5DProfile_Click(object sender, System.EventArgs e) {
			
			// Builds a machining operation from the document and the current selection, then
			// rebinds the tree so the new operation appears under the expanded machining node.
			CAM.MachineOp newop = new CAM.MachineOp(geometryView1.GOBFile, geometryView1.SelectedPrimitives);
			geometryView1.GOBFile.MachineOps.Add(newop);
			treeView1.GOBFile = geometryView1.GOBFile;
			treeView1.Machining.Expand();
			ObjectProperties.SelectedObject = newop;
			// Marked modified so that a close or open prompts to save the new operation.
			geometryView1.GOBFile.Modified = true;
		}

		/// <summary>
		/// When the grid loses focus while showing a MachineOp, that op is passed to the document's
		/// MachiningOptions.CopyDefaults. The document is marked modified on every validation,
		/// whatever object is shown.
		/// </summary>
		private void ObjectProperties_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (sender is PropertyGrid) {
				if (((PropertyGrid)sender).SelectedObject is CAM.MachineOp) {
					geometryView1.GOBFile.MachiningOptions.CopyDefaults( (CAM.MachineOp)((PropertyGrid)sender).SelectedObject);
				}
				geometryView1.GOBFile.Modified = true;
			}
		}

		/// <summary>
		/// Gathers the selected polylines, keeping the first layer that holds one. Selected
		/// primitives that are not polylines are logged and left out.
		/// </summary>
		private void mnuPolyLineJoin_Click(object sender, System.EventArgs e) {

			ArrayList polylines = new ArrayList();
			GOBLayer polyLineLayer = null;

			foreach (GOBLayer layer in geometryView1.GOBFile.Layers) {
				foreach (GOBPrimitive primitive in layer.Primitives) {
					if (primitive.Selected) {
						if (primitive is GOBPolyLine) {
							if ( polyLineLayer == null ) polyLineLayer = layer;
							polylines.Add( primitive );
						} else {
							ThisApplication.AddLogMessage(2,"Convert geometry to polylines first");
						}
					}
				}
			}

			GOBPolyLine[] plArray = (GOBPolyLine[]) polylines.ToArray(typeof( GOBPolyLine ));

			//	Attempt to join polylines
			ArrayList results = new ArrayList();
			ArrayList polylinesUsed = new ArrayList();

			GOBPolyLine joinResult;
			while (true) {
				// JoinPolyLines either returns a joined polyline, leaving in plArray the polylines
				// it used, or returns null when nothing more joins. For example, with A, B and C
				// where only A and B meet, the first call returns AB with plArray {A, B}, and the
				// next call on {C} returns null.
				joinResult = GOBPolyLine.JoinPolyLines( ref plArray , GOBConfig.Defaults.MachiningOperation.TolerancePercent );
					
				if (joinResult == null) break;

				polylinesUsed.AddRange( plArray );
					
				// Removing the used polylines leaves only the unjoined ones for the next pass, so
				// each polyline goes into at most one result.
				foreach (GOBPolyLine pl in plArray) polylines.Remove(pl);
				plArray = (GOBPolyLine[]) polylines.ToArray(typeof( GOBPolyLine ));
				results.Add( joinResult );
			}

			// If nothing joined, the method returns with the selection and the document unchanged.
			if (results.Count == 0) return;
			//	Remove polylines used
			geometryView1.ClearSelections();
			foreach (GOBPolyLine pl in polylinesUsed) geometryView1.GOBFile.RemovePrimitive(pl);

			// All joined results go into the first layer found in the scan, even when their parts
			// came from different layers.
			foreach (GOBPolyLine pl in results) polyLineLayer.Primitives.Add(pl);
			// Both the unjoined leftovers and the new joined polylines end up selected.
			foreach (GOBPolyLine pl in polylines) {
				pl.Selected = true;
				geometryView1.SelectedPrimitives.Add( pl );
			}
			foreach (GOBPolyLine pl in results) {
				pl.Selected = true;
				geometryView1.SelectedPrimitives.Add( pl );
			}
			
			geometryView1.Invalidate();
	

		}

		private void mnuToolsClearMessageLog_Click(object sender, System.EventArgs e) {
			gob.ThisApplication.ClearLogMessages();
		}

		/// <summary>
		/// Counts the selected polylines and how many of them reported removed points. The view is
		/// redrawn only when at least one polyline changed; otherwise a message is logged.
		/// </summary>
		private void mnuPolyLineRemoveDuplicatePoints_Click(object sender, System.EventArgs e) {
			int polylinesselectedcount = 0;
			int messagecount = 0;
			foreach (object o in geometryView1.SelectedPrimitives) {	
				if (o is GOBPolyLine) {
					polylinesselectedcount++;
					bool removedpts = ((GOBPolyLine)o).RemoveDuplicatePoints();
					if (removedpts) messagecount++;
				}
			}

			if (polylinesselectedcount == 0) {
				ThisApplication.AddLogMessage(1,"No polylines detected!");	
			}
			if (messagecount == 0) {
				ThisApplication.AddLogMessage(1,"No duplicate points detected!");
				return;
			}
			
			geometryView1.Invalidate();
		}
	}
}
