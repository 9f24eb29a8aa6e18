namespace ElroBex
{
	using System;
	using System.Drawing;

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
		public Color SelectColor { get; set; }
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

		public MaterialLibraryCollection Materials { get; set; }
		public ToolLibraryCollection ToolLibraries { get; set; }
		public MachineLibraryCollection MachineDefinitions { get; set; }
		public CAMStyleLibraryFolder CAMStyleFolder { get; set; }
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
		}

		/// <summary>
		/// Replaces Defaults with the settings saved in the user's config file, if there is one.
		/// </summary>
		public static void ReadConfigFile()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Prepares the settings before the main window is built.
		/// </summary>
		public static void Initialise()
		{
			throw new NotImplementedException();
		}
	}
}
