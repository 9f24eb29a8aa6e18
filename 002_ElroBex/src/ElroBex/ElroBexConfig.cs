namespace ElroBex
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Xml.Serialization;

	using ElroBex.CAM;
	using ElroBex.Library;
	using ElroBex.Util;

	/// <summary>
	/// Program settings. Defaults holds the built-in values until ReadConfigFile replaces them
	/// with the saved ones; ElroBexUI.SaveConfigSettings writes them back.
	/// </summary>
	public class ElroBexConfig
	{
		public static ElroBexConfig Defaults = new ElroBexConfig();

		#region Settings
		public double GeneralTolerance { get; set; }
		public double SplineToPolylineTolerance { get; set; }
		public double STEPResolution { get; set; }
		public int SplineCurveSteps { get; set; }
		public string DefaultFontFamily { get; set; }
		// XmlSerializer writes a Color as an empty element and reads it back as Color.Empty, so
		// the colours are not saved and keep their defaults.
		[XmlIgnore]
		public Color SelectColor { get; set; }
		[XmlIgnore]
		public ColorStyle XmlViewTextColor { get; set; }
		public bool AutoApplyTransformations { get; set; }

		public bool ShowGrid { get; set; }
		public bool ViewAxis { get; set; }
		public bool View3DWireframe { get; set; }
		public bool AntiAlias { get; set; }
		public bool SnapToGrid { get; set; }
		public bool SnapToPoints { get; set; }

		public bool ShowLicenseForm { get; set; }
		public bool CheckVersionAtStart { get; set; }
		public bool SaveSettingsOnExit { get; set; }

		public FormMetricList FormMetricList { get; set; }
		public FormMetrics PropertyGridMetrics { get; set; }

		// The libraries are folders of library files in the settings folder, scanned at start;
		// the config file does not hold them.
		[XmlIgnore]
		public MaterialLibraryCollection Materials { get; set; }
		[XmlIgnore]
		public ToolLibraryCollection ToolLibraries { get; set; }
		[XmlIgnore]
		public MachineLibraryCollection MachineDefinitions { get; set; }
		[XmlIgnore]
		public CAMStyleLibraryFolder CAMStyleFolder { get; set; }
		public PostProcessorCollection PostProcessors { get; set; }
		#endregion

		public ElroBexConfig()
		{
			GeneralTolerance = 0.0001;
			SplineToPolylineTolerance = 0.01;
			STEPResolution = 0.01;
			SplineCurveSteps = 16;
			DefaultFontFamily = "DejaVu Sans";
			SelectColor = Color.Red;
			XmlViewTextColor = new ColorStyle(Color.Black);
			AutoApplyTransformations = false;

			ShowGrid = true;
			ViewAxis = true;
			View3DWireframe = false;
			AntiAlias = true;
			SnapToGrid = false;
			SnapToPoints = true;

			ShowLicenseForm = true;
			CheckVersionAtStart = false;
			SaveSettingsOnExit = true;

			FormMetricList = new FormMetricList();
			PostProcessors = new PostProcessorCollection();
		}

		/// <summary>
		/// The user's settings folder: writable on Linux too, where Mono's CommonApplicationData
		/// is /usr/share.
		/// </summary>
		public static string SettingsFolder
		{
			get
			{
				return Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
					"ElroBex");
			}
		}

		public static string ConfigFilename
		{
			get { return Path.Combine(SettingsFolder, "ElroBex.config"); }
		}

		/// <summary>
		/// Replaces Defaults with the settings saved in the user's config file, if there is one.
		/// A setting the file lacks keeps its default, and a file that cannot be read leaves the
		/// defaults in place.
		/// </summary>
		public static void ReadConfigFile()
		{
			if (!File.Exists(ConfigFilename))
				return;
			try
			{
				XmlSerializer xs = new XmlSerializer(typeof(ElroBexConfig));
				using (TextReader str = new StreamReader(ConfigFilename))
				{
					ElroBexConfig read = (ElroBexConfig)xs.Deserialize(str);
					read.Materials = Defaults.Materials;
					read.ToolLibraries = Defaults.ToolLibraries;
					read.MachineDefinitions = Defaults.MachineDefinitions;
					read.CAMStyleFolder = Defaults.CAMStyleFolder;
					Defaults = read;
				}
			}
			catch (Exception ex)
			{
				ThisApplication.AddLogMessage(LogLevel.Error,
					string.Format("Error reading config file : {0}\r\n{1}", ConfigFilename, ex.Message));
			}
		}

		/// <summary>
		/// Writes Defaults to the user's config file; false, with the reason logged, when it
		/// cannot be written.
		/// </summary>
		public static bool WriteConfigFile()
		{
			try
			{
				Directory.CreateDirectory(SettingsFolder);
				XmlSerializer xs = new XmlSerializer(typeof(ElroBexConfig));
				using (TextWriter str = new StreamWriter(ConfigFilename, false))
				{
					xs.Serialize(str, Defaults);
				}
			}
			catch (Exception ex)
			{
				ThisApplication.AddLogMessage(LogLevel.Error,
					string.Format("Error writing config file : {0}\r\n{1}", ConfigFilename, ex.Message));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Prepares the settings before the main window is built: a config file without a
		/// metrics list still gets an empty one, and the post processors are read from their
		/// folder.
		/// </summary>
		public static void Initialise()
		{
			if (Defaults.FormMetricList == null)
				Defaults.FormMetricList = new FormMetricList();
			if (Defaults.PostProcessors == null)
				Defaults.PostProcessors = new PostProcessorCollection();
			Defaults.PostProcessors.ScanFolder();
			InitLibraries();
		}

		/// <summary>
		/// Creates the library folders that are not there yet (Tools, Materials, Machines and
		/// Styles under the settings folder) and reads their library files.
		/// </summary>
		public static void InitLibraries()
		{
			if (Defaults.ToolLibraries == null)
			{
				Defaults.ToolLibraries = new ToolLibraryCollection(Path.Combine(SettingsFolder, "Tools"));
				Defaults.ToolLibraries.ScanFolder();
			}
			if (Defaults.Materials == null)
			{
				Defaults.Materials = new MaterialLibraryCollection(Path.Combine(SettingsFolder, "Materials"));
				Defaults.Materials.ScanFolder();
			}
			if (Defaults.MachineDefinitions == null)
			{
				Defaults.MachineDefinitions = new MachineLibraryCollection(Path.Combine(SettingsFolder, "Machines"));
				Defaults.MachineDefinitions.ScanFolder();
			}
			if (Defaults.CAMStyleFolder == null)
			{
				Defaults.CAMStyleFolder = new CAMStyleLibraryFolder(Path.Combine(SettingsFolder, "Styles"));
				Defaults.CAMStyleFolder.ScanFolder();
			}
		}
	}
}
