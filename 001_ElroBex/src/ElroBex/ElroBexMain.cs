/*
 * Starts the application and runs its main window. Main fixes the thread culture, routes unhandled
 * and UI-thread exceptions to one handler, and reads the config file. It then handles the admin
 * switches, may relaunch elevated or show the permission form, checks the licence and runs the
 * form. The constructor builds the controls, publishes the form and its status panels through
 * static members, and creates ElroBexUI, whose menus and plugins it wires in. Load adds the tool
 * strips, restores saved size and splitter positions and opens a file named on the command line.
 * Closing can cancel the exit, and otherwise saves metrics and settings.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Threading;
using ElroBex.CAD;
using ElroBex.UI;
using System.ComponentModel;
using System.Security;
using System.IO;
using ElroBex.Util;


namespace ElroBex
{
	/// <summary>
	/// Main window; as an IFormMetrics it stores its size and three splitter positions in
	/// FormMetricList under its Name and restores them on load.
	/// </summary>
	public class ElroBexMain : System.Windows.Forms.Form, IFormMetrics
	{
		private System.Windows.Forms.StatusBar statusBar1;
		private ElroBexDefaultLayout elroBexDefaultLayout1;
		private System.Windows.Forms.MenuItem mnuHelpAbout;
		private System.Windows.Forms.StatusBarPanel statusBarCoordinates;
		private System.Windows.Forms.StatusBarPanel StatusBarLeftPanel;
		private ToolStripContainer toolStripContainer1;
		private StatusBarPanel statusBarUndo;
		private Container components = null;
		/// <summary>
		/// Created in Load rather than the constructor, and also published as
		/// ElroBexUI.FileToolBar.
		/// </summary>
		private FileToolStrip _FileToolStrip;

		[SecurityCritical]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ElroBexMain()
		{
			// Configuration is initialised before any control is built, and the status bar panels
			// are published to ElroBexUI before ElroBexUI is created.
			ElroBexConfig.Initialise();
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Assigned before ElroBexUI is constructed, so the top window is already set for the
			// ElroBexUI constructor, plugin start-up and the translation check.
			ThisApplication.TopWindow = this;
			ElroBexUI.MainStatusBar = statusBar1;
			ElroBexUI.StatusBarCoordinates = statusBarCoordinates;
			ElroBexUI.UndoStatus = statusBarUndo;

			// The layout fills the container's content panel, so the tool strips added to the top
			// panel in Load sit above it.
			elroBexDefaultLayout1 = new ElroBexDefaultLayout();
			elroBexDefaultLayout1.Dock = DockStyle.Fill;
			this.toolStripContainer1.ContentPanel.Controls.Add(
				elroBexDefaultLayout1);
			//
			//  ElroBexUI creation makes these file accessible
			// 
			ElroBexUI.MainUI = new ElroBexUI();
			// The menu strip built by ElroBexUI becomes the form's main menu; the form adds no
			// menu of its own.
			MainMenuStrip = ElroBexUI.MainUI.Menus.mnuMain;
			Controls.Add(ElroBexUI.MainUI.Menus.mnuMain);
			elroBexDefaultLayout1.ElroBexUI = ElroBexUI.MainUI;
			ElroBexUI.MainUI.Menus.RefreshCheckedMenus();
			ElroBexUI.MainUI.ViewContextMenus.RefreshCheckedMenus();

			// The About item is appended last in the Help drop-down, after ElroBexUI has built its
			// menus.
			ToolStripMenuItem mi = new ToolStripMenuItem();
			mi.Text = "About";
			mi.Click += new EventHandler(mnuHelpAbout_Click);
			ElroBexUI.MainUI.Menus.mnuHelp.DropDownItems.Add(mi);
			// Plugins start only after the menus and the About item exist; the translation check
			// runs last.
			ElroBexUI.MainUI.InitPlugins();
			ElroBexUI.MainUI.CheckTranslations();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = 
				new System.ComponentModel.ComponentResourceManager(typeof(ElroBexMain));
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.StatusBarLeftPanel = new System.Windows.Forms.StatusBarPanel();
			this.statusBarUndo = new System.Windows.Forms.StatusBarPanel();
			this.statusBarCoordinates = new System.Windows.Forms.StatusBarPanel();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			((System.ComponentModel.ISupportInitialize)(this.StatusBarLeftPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarUndo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarCoordinates)).BeginInit();
			this.toolStripContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 614);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						   this.StatusBarLeftPanel,
																						   this.statusBarUndo,
																						   this.statusBarCoordinates});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(888, 20);
			this.statusBar1.TabIndex = 0;
			// 
			// StatusBarLeftPanel
			// 
			this.StatusBarLeftPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.StatusBarLeftPanel.Name = "StatusBarLeftPanel";
			this.StatusBarLeftPanel.Width = 521;
			// 
			// statusBarUndo
			// 
			this.statusBarUndo.Name = "statusBarUndo";
			this.statusBarUndo.ToolTipText = "Last Undo Step";
			this.statusBarUndo.Width = 200;
			// 
			// statusBarCoordinates
			// 
			this.statusBarCoordinates.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.statusBarCoordinates.Name = "statusBarCoordinates";
			this.statusBarCoordinates.Text = "0,0";
			this.statusBarCoordinates.Width = 150;
			// 
			// toolStripContainer1
			// 
			// 
			// toolStripContainer1.BottomToolStripPanel
			// 
			this.toolStripContainer1.BottomToolStripPanelVisible = false;
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(888, 25);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(888, 25);
			this.toolStripContainer1.TabIndex = 1;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// ElroBexMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.ClientSize = new System.Drawing.Size(888, 634);
			this.Controls.Add(this.toolStripContainer1);
			this.Controls.Add(this.statusBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "ElroBexMain";
			this.Text = "ElroBex+";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ElroBexMain_Closing);
			this.Load += new System.EventHandler(this.ElroBexMain_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ElroBexMain_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.StatusBarLeftPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarUndo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarCoordinates)).EndInit();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.ResumeLayout(false);
		}

		[STAThread]
		[SecurityCritical]
		[MethodImpl(MethodImplOptions.NoInlining)]
		static public void Main()
		{
			// Only this thread's culture is set, so numbers format with a dot (1.5, not 1,5)
			// whatever the user's locale.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

			AppDomain.CurrentDomain.UnhandledException +=
				new UnhandledExceptionEventHandler( 
				currentDomain_UnhandledException );
			// An error in an event handler reaches the same handler: without one Mono ends the
			// program where .NET shows the error and goes on.
			Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e)
			{
				currentDomain_UnhandledException(sender, new UnhandledExceptionEventArgs(e.Exception, false));
			};
			ElroBexConfig.ReadConfigFile();
			
			// args[0] is the program path. A switch may start with "-" or "/" in any case: "/E"
			// and "-e" both give "e". Both known switches exit without showing a window, while any
			// other first argument falls through.
			string[] args = Environment.GetCommandLineArgs();
			if(args.Length >1)
			{
				if(args[1].StartsWith("-")|| args[1].StartsWith("/"))
				{
					string cmd = args[1].Substring(1).ToLower();
					if(cmd == "e")
					{
						ElroBexAdmin.SetCBFileAssociation();
						return;
					}
					if(cmd == "p")
					{
						ElroBexAdmin.SetSystemPathPermissions();
						return;
					}
				}
			}

			// Short-circuit order means the restart prompt appears only when the licence form is
			// on, no licence exists and the program directory is not writable. The elevated
			// instance gets the same first argument.
			if(ElroBexConfig.Defaults.ShowLicenseForm &&
				!ElroBexAdmin.IsLicensed() &&
				!ElroBexAdmin.HasProgramDirectoryAccess() &&
				ThisApplication.MsgBox(TextTranslation.Resource("ADMIN_RESTART"),
				MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				string prefix = String.Empty ;
				if( args.Length > 1)
					prefix = args[1];
				
				ElroBexAdmin.RunAsAdmin( prefix );
				return;
				
			}
			// The permission form is modal, but start-up continues whatever it returns.
			if(!ElroBexAdmin.HasSystemDirectoryAccess())
			{
				SetPermissionForm sf = new SetPermissionForm();
				sf.ShowDialog();
			}
			try
			{
				// Cancelling the licence key form ends start-up through the "bye!" path below.
				if (ElroBexConfig.Defaults.ShowLicenseForm && !Registration.Licence.CheckAtStart())
					throw new Exception("bye!");
				Application.Run(new ElroBexMain());
			}
			catch (Exception exx)
			{
				// Only the "bye!" exception ends quietly; any other failure from construction or
				// the message loop is rethrown.
				if (exx.Message == "bye!")
				{
					return;
				}
				else
				{
					throw exx;
				}
			} 
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void currentDomain_UnhandledException(object sender,
			UnhandledExceptionEventArgs e )
		{
			// No UI is shown when the runtime is terminating.
			if( e.IsTerminating )
				return;  // going down anyway
			try
			{
				// A cancelled action is logged at Info level instead of being reported as an
				// error; a thrown object that is not an Exception gets a generic message box.
				if( e.ExceptionObject is ActionCancelledException)
				{
					ThisApplication.AddLogMessage(LogLevel.Info,
						"Action Cancelled");
				}
				else
					if( e.ExceptionObject is Exception)
				{
					ThisApplication.HandleException(
						(Exception) e.ExceptionObject );
				}
				else
				{
					ThisApplication.MsgBox(
						TextTranslation.Translate(
						"ElroBex has encountered a serious error"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error );
				}
			}
			catch(Exception)
			{
				// Can get called  from app threads so best effort
				try
				{
					// Falls back to stderr, and if that fails too the error is dropped.
					Console.Error.WriteLine( 
						TextTranslation.Translate(
						"ElroBex has encountered a serious error"));
				}
				catch(Exception)
				{
					return;
				}
				
			}
		}

		#region Menus
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void mnuHelpAbout_Click(object sender, System.EventArgs e)
		{
			About about = new About();
			about.Owner = this;
			about.ShowDialog();
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ElroBexMain_Load(object sender, System.EventArgs e)
		{
			// List order sets left-to-right order: CAM, Entity, View, File.
			List<Control> controlsToDockUp = new List<Control>();

			CAMToolStrip camToolStrip = new CAMToolStrip();
			controlsToDockUp.Add(camToolStrip);

			EntityToolStrip entityToolStrip = new EntityToolStrip();
			controlsToDockUp.Add(entityToolStrip);
			ViewToolStrip viewToolStrip = new ViewToolStrip();
			controlsToDockUp.Add(viewToolStrip);

			_FileToolStrip = new FileToolStrip();
			ElroBexUI.FileToolBar = _FileToolStrip;
			controlsToDockUp.Add(_FileToolStrip);

			// Mono's tool strip panel does not move a strip it lays out, so each strip is placed
			// where the one before it ends.
			int x = 0;
			foreach(Control c in controlsToDockUp)
			{
				c.Location = new System.Drawing.Point(x, 0);
				toolStripContainer1.TopToolStripPanel.Controls.Add(c);
				// Each strip starts where the previous one ends: widths 120 and 200 give locations
				// 0, 120 and 320.
				x += c.PreferredSize.Width;
			}
	
			// Saved sizes are clamped to at least 200 before applying, so a saved 150 by 400 is
			// applied as 200 by 400.
			if(ElroBexConfig.Defaults.FormMetricList.ContainsKey(Name))
			{
				FormMetrics fm = ElroBexConfig.Defaults.FormMetricList[Name];
				if(fm.Width < 200)
					fm.Width = 200;
				if(fm.Height < 200)
					fm.Height = 200;
				ApplyMetrics(fm);
			}
			if(ElroBexConfig.Defaults.CheckVersionAtStart)
			{
				// A new Thread is a foreground thread by default, so the version check does not
				// block start-up.
				new Thread( new ThreadStart(
					ElroBexUI.MainUI.CheckForNewVersion )).Start();
			}
			// A first argument that is not an existing file is skipped without a message; zoom to
			// fit happens only when there are no arguments.
			string[] args = Environment.GetCommandLineArgs();
			// First arg is always file name, so none if 1
			if(args.Length > 1)
			{
				if(File.Exists(args[1]))
					ElroBexUI.MainUI.OpenFile(args[1]);
			}
			else
			{
				ElroBexUI.MainUI.ActiveView.ZoomToFit();
			}
			elroBexDefaultLayout1.Dock = 
				DockStyle.Fill;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ElroBexMain_Closing(object sender,
			System.ComponentModel.CancelEventArgs e)
		{

			// Close checks run in order: worker threads, CAD file, scripts; each can cancel.
			// Answering Yes aborts the workers and waits 500 ms before the other checks.
			if(ThisApplication.WorkerThreadsRunnig)
			{
				if(ThisApplication.MsgBox(
					TextTranslation.Translate(
					"Operations are still in progress!\r\nExit ElroBex?"),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.No)
				{
					e.Cancel = true;
					return ; 
				}
				else
				{
					ThisApplication.AbortWorkerThreads(this);
					Thread.Sleep(500);
				}
			}

			// A false result from CheckModified cancels the close.
			if( ( ElroBexUI.MainUI.ActiveView.CADFile != null ) &&
				( !ElroBexUI.MainUI.ActiveView.CADFile.CheckModified( ) ) )
			{
				e.Cancel = true;
				return ; 
			}
			if(ElroBexUI.MainUI.Scripts != null &&
				!ElroBexUI.MainUI.Scripts.CheckModified())
			{
				e.Cancel = true;
				return ; 
			}
			// Both the settings save and OnAppClose happen only when SaveSettingsOnExit is on.
			if(ElroBexConfig.Defaults.SaveSettingsOnExit)
			{
				ElroBexConfig.Defaults.FormMetricList.Add(GetMetrics());
				ElroBexConfig.Defaults.PropertyGridMetrics =
					ElroBexUI.MainUI.ObjectProperties.GetMetrics();
				ElroBexUI.MainUI.SaveConfigSettings();
				ElroBexUI.MainUI.OnAppClose();
			}
		}

		#region IFormMetrics Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FormMetrics GetMetrics()
		{
			// The order HSplitter1, HSplitter2, VSplitter1 must match the indexes that
			// ApplyMetrics reads.
			FormMetrics fm = new FormMetrics(this);
			fm.UserMetrics.Add(
				elroBexDefaultLayout1.HSplitter1.SplitPosition);
			fm.UserMetrics.Add(
				elroBexDefaultLayout1.HSplitter2.SplitPosition);
			fm.UserMetrics.Add(
				elroBexDefaultLayout1.VSplitter1.SplitPosition);
			return fm;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyMetrics(FormMetrics fm)
		{
			fm.ApplyWindowState(this);
			// With fewer than three saved values the splitters keep their current positions. The
			// second is kept at 60 or more, so a saved 40 is applied as 60.
			if( fm.UserMetrics.Count > 2 )
			{
				elroBexDefaultLayout1.HSplitter1.SplitPosition =
					fm.UserMetrics[0];
				elroBexDefaultLayout1.HSplitter2.SplitPosition =
					System.Math.Max(fm.UserMetrics[1],
					60	);
				elroBexDefaultLayout1.VSplitter1.SplitPosition =
					fm.UserMetrics[2];
			}
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ElroBexMain_KeyDown(object sender,
			KeyEventArgs e)
		{
			EditMode em = ElroBexUI.MainUI.ActiveView.CurrentEditMode;
		}
	}
}
