/*
 * Adds CutViewer simulation commands to the host's Tools menu and keeps their settings in an XML
 * file. At startup InitPlugin loads the configuration into the shared static Defaults, saving a
 * file of defaults when none could be read, then adds a Mill item and, if enabled, a Turn item.
 * Each click resolves the active view's machining output file and starts the configured simulator
 * with that path as its argument, logging any exception instead of letting it reach the host.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using ElroBex;
using ElroBex.CAD;
using ElroBex.UI;
using System.Windows.Forms;

namespace CutViewer
{
	public class CutViewerPlugin
	{
		/// <summary>
		/// Set in InitPlugin; both click handlers read the active view through it, so they rely on
		/// InitPlugin having run first.
		/// </summary>
		static ElroBexUI _cbui;

		public static void InitPlugin(ElroBexUI ui)
		{
			CutViewerConfig.ReadConfigFile();
			if (CutViewerConfig.NewConfig)
			{
				CutViewerConfig.WriteConfigFile();
			}
			_cbui = ui;
			ToolStripMenuItem m = new ToolStripMenuItem();
			m.Text = "Simulate with CutViewer Mill";
			m.Click += Simulate_Click;
			ui.Menus.mnuTools.DropDownItems.Add(m);

			if (CutViewerConfig.Defaults.ShowCutViewerTurnMenu)
			{
				m = new ToolStripMenuItem();
				m.Text = "Simulate with CutViewer Turn";
				m.Click += SimulateTurn_Click;
				ui.Menus.mnuTools.DropDownItems.Add(m);
			}
		}

		static void Simulate_Click(object sender, EventArgs e)
		{
			try
			{
				string gcodeFile = FileUtils.GetFullPath(_cbui.ActiveView.CADFile, _cbui.ActiveView.CADFile.MachiningOptions.OutFile);
				// Quoting keeps a path that contains spaces together as a single argument.
				string args = "\"" + gcodeFile + "\"";
				string cutViewerPath = CutViewerConfig.Defaults.CutViewerMillPath;
				System.Diagnostics.ProcessStartInfo sinfo = new System.Diagnostics.ProcessStartInfo(cutViewerPath, args);
				// The simulator is started from its own folder, since the working directory would
				// otherwise be inherited from ElroBex.
				sinfo.WorkingDirectory = Path.GetDirectoryName(cutViewerPath);
				System.Diagnostics.Process.Start(sinfo);
			}
			catch (Exception ex)
			{
				// Failures such as a missing executable are only logged, so a click never throws
				// into the host UI.
				ThisApplication.AddLogMessage(ex.Message);
			}
		}

		static void SimulateTurn_Click(object sender, EventArgs e)
		{
			try
			{
				string gcodeFile = FileUtils.GetFullPath(_cbui.ActiveView.CADFile, _cbui.ActiveView.CADFile.MachiningOptions.OutFile);
				string args = "\"" + gcodeFile + "\"";
				string cutViewerPath = CutViewerConfig.Defaults.CutViewerTurnPath;
				System.Diagnostics.ProcessStartInfo sinfo = new System.Diagnostics.ProcessStartInfo(cutViewerPath, args);
				sinfo.WorkingDirectory = Path.GetDirectoryName(cutViewerPath);
				System.Diagnostics.Process.Start(sinfo);
			}
			catch (Exception ex)
			{
				ThisApplication.AddLogMessage(ex.Message);
			}
		}
	}

	public class CutViewerConfig
	{
		/// <summary>
		/// Null until ReadConfigFile runs; while it is null, WriteConfigFile returns false without
		/// writing.
		/// </summary>
		public static CutViewerConfig Defaults;
		
		[DisplayName("CutViewer Mill Path"), Category("CutViewer"), Description("The path to the CutViewer Mill executable.")]
		public string CutViewerMillPath {get; set;}
		
		[DisplayName("CutViewer Turn Path"), Category("CutViewer"), Description("The path to the CutViewer Turn executable.")]
		public string CutViewerTurnPath {get; set;}
		
		[DisplayName("Show CutViewer Turn Menu"), Category("CutViewer"), Description("Whether to show the 'Simulate with CutViewer Turn menu.")]
		public bool ShowCutViewerTurnMenu { get; set; }

		public CutViewerConfig()
		{
			string winflderV = Environment.ExpandEnvironmentVariables("%ProgramFiles%");
			string win64flderV = Environment.ExpandEnvironmentVariables("%ProgramFiles(x86)%");
			string winpath = string.Empty;
			string turnpath = string.Empty;
			// check for 64bit OS
			if (System.IO.Directory.Exists(win64flderV))
			{
				winpath = Path.Combine(win64flderV, "CutViewer Mill");
				turnpath = Path.Combine(win64flderV, "CutViewer Turn");
			}
			else // 32 bit OS
			{
				winpath = Path.Combine(winflderV, "CutViewer Mill");
				turnpath = Path.Combine(winflderV, "CutViewer Turn");
			}
			CutViewerMillPath = Path.Combine(winpath, "CutViewer_Mill.exe");
			CutViewerTurnPath = Path.Combine(turnpath, "CutViewer_Turn.exe");
			// Value used whenever no saved file supplies one.
			ShowCutViewerTurnMenu = true;
		}

		public static string UserConfigFilename 
		{
			get { 
				return FileUtils.GetFullPath(
					@"{$common}\ElroBex plus 0.9.8\",
					"CutViewer.config");
			}
		}
		
		public static bool WriteConfigFile()
		{
			if (Defaults == null)
			{
				return false;
			}
			try
			{
				FileInfo fi = new FileInfo(UserConfigFilename);
				// Creates the folder on the first save so that opening the StreamWriter does not
				// fail.
				if (! fi.Directory.Exists)
				{
					fi.Directory.Create();
				}
				XmlSerializer xs = new XmlSerializer(Defaults.GetType());
				// Passing false replaces any existing file instead of appending to it.
				using (TextWriter str = new StreamWriter(UserConfigFilename, false))
				{
					xs.Serialize(str,Defaults);
					str.Close();
				}
			}
			catch (Exception ex)
			{
				// The error goes to stderr and the caller only sees false; the in-memory settings
				// remain in use.
				Console.Error.WriteLine(ex.Message);
				return false;
			}
			return true;
		}
		
		
		public static bool NewConfig = false;
		
		public static void ReadConfigFile()
		{
			CutViewerConfig config = null;
			try
			{
				if (File.Exists(UserConfigFilename))
				{
					XmlSerializer ser = new XmlSerializer(typeof(CutViewerConfig));
					using (TextReader str = new StreamReader(UserConfigFilename))
					{
						config = (CutViewerConfig)ser.Deserialize(str);
						str.Close();
					}
				}
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("Error reading config file : {0}\r\n{1}",UserConfigFilename, ex.Message);
			}
			// Reached both when no file exists and when deserialization failed; constructor
			// defaults are used, and NewConfig tells InitPlugin to write them out.
			if (config == null)
			{
				config = new CutViewerConfig();
				NewConfig = true;
			}
			Defaults = config;
		}



	}
}
