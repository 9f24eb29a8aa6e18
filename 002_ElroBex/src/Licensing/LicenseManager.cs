/*
 * Decides whether the application may run. It first loads a license from a file in the running
 * assembly's folder. When run interactively it can ask the user for a license through a dialog.
 * Otherwise it falls back to a trial that passes while the launch count is between 0 and 40.
 * ValidateLicense fills the static cache that TryGetLicenseKey and GetRemainingTrialDays read. A
 * found license and a read launch count stay cached for the rest of the process and are not
 * reloaded.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using License = Licensing.ProductLicense;
using LicenseDialog = LicenseUi.LicenseKeyForm;
using TrialTracker = TrialRegistry.RegistryTrial;

namespace Licensing
{
	class LicenseManager
	{
		static LicenseProvider _licenseProvider = null;
		static License _license = null;
		static string _licenseKey = null;
		/// <summary>
		/// -1 means the trial count has not been read yet. It stays -1 when the tracker reports
		/// itself invalid, and ValidateLicense then treats it as an expired trial.
		/// </summary>
		static int _useCount = -1;
		
		
		#region Client functions
		
		private const string LicenseParameters=
			"<LicenseParameters><RSAKeyValue><Modulus>x0/1rTjAxrY9/g5VGLdUymVylCzeJM53Jj8cf7MBm3+sVuRuS+pzxn74R1cnheH2LXQ78fbX5YtqaQMrSz9qWJ2TWiViRbuyTFjbFK3FyXAEmDK2ByhWeGVvuYpLr3IDOinTDWhK6c+ApdrcSltFDN0mE6vZeNE7olkSy3UMFts=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue><DesignSignature>VxRWCSnLEoetTu8b0YJHs0wMzDcBm54z/lPHTm81zWaFRF2fRKaIkDFjmHa4l6XxRtXpz8WIy5+sEKOoDGVMlbGqS17LUlPfno80woYVGaufjxyRGHS9j4opE4yBIXrxe2yYtApBLkIT/jcOfQaW/ALGsGKcwfpp35vbVRNhxJ0=</DesignSignature><RuntimeSignature>dcVh1Bt9615hrz+fxUbw1sW5yMJ/2fmcHCfxZ9jfesVAxakBRYrFIG7SOg+0Sq2IiS+XsQEwYvgh47WZeu2tekLO6GlCV/7Il1pFOHhbNnVBPPsCKsU0RUGe7BwZ2ElAAm2o0wLs+l3RlG/7LOXQrdSxcbO8rDogAKjKbk97sZs=</RuntimeSignature><KeyStrength>7</KeyStrength></LicenseParameters>";
		private static string LicenseFilePath
		{
			get
			{
				// The license file path depends on the folder of the running assembly, which is
				// passed as the format argument below.
				FileInfo fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
				return String.Format(StringDecoder.bd("ewAwAH0AXABDAGEAbQBCAGEAbQBQAHIAbwAuAGwAaQBjAA=="),
				                     fi.DirectoryName);
			}
		}
		
		/// <summary>
		/// A non-interactive check: no dialog or message box is shown, an expiry message goes to
		/// the application log, and the cancel flag is ignored.
		/// </summary>
		public static bool CheckLicense()
		{
			bool dummy = false;
			return ValidateLicense(false, ref dummy);
		}

		
		/// <summary>
		/// Tries the cached or file license first, then the dialog when interactive, then the trial
		/// count. It returns true for a license or an unexpired trial, and returns false with
		/// cancelled set only when the user cancels the dialog.
		/// </summary>
		public static bool ValidateLicense(bool interactive, ref bool cancelled)
		{
			if(_licenseProvider == null)
			{
				_licenseProvider = new LicenseProvider();
			}
			if(_license == null)
			{
				_license = _licenseProvider.GetLicense(
					StringDecoder.bd("PABMAGkAYwBlAG4AcwBlAFAAYQByAGEAbQBlAHQAZQByAHMAPgA8AFIAUwBBAEsAZQB5AFYAYQBsAHUAZQA+ADwATQBvAGQAdQBsAHUAcwA+AHgAMAAvADEAcgBUAGoAQQB4AHIAWQA5AC8AZwA1AFYARwBMAGQAVQB5AG0AVgB5AGwAQwB6AGUASgBNADUAMwBKAGoAOABjAGYANwBNAEIAbQAzACsAcwBWAHUAUgB1AFMAKwBwAHoAeABuADcANABSADEAYwBuAGgAZQBIADIATABYAFEANwA4AGYAYgBYADUAWQB0AHEAYQBRAE0AcgBTAHoAOQBxAFcASgAyAFQAVwBpAFYAaQBSAGIAdQB5AFQARgBqAGIARgBLADMARgB5AFgAQQBFAG0ARABLADIAQgB5AGgAVwBlAEcAVgB2AHUAWQBwAEwAcgAzAEkARABPAGkAbgBUAEQAVwBoAEsANgBjACsAQQBwAGQAcgBjAFMAbAB0AEYARABOADAAbQBFADYAdgBaAGUATgBFADcAbwBsAGsAUwB5ADMAVQBNAEYAdABzAD0APAAvAE0AbwBkAHUAbAB1AHMAPgA8AEUAeABwAG8AbgBlAG4AdAA+AEEAUQBBAEIAPAAvAEUAeABwAG8AbgBlAG4AdAA+ADwALwBSAFMAQQBLAGUAeQBWAGEAbAB1AGUAPgA8AEQAZQBzAGkAZwBuAFMAaQBnAG4AYQB0AHUAcgBlAD4AVgB4AFIAVwBDAFMAbgBMAEUAbwBlAHQAVAB1ADgAYgAwAFkASgBIAHMAMAB3AE0AegBEAGMAQgBtADUANAB6AC8AbABQAEgAVABtADgAMQB6AFcAYQBGAFIARgAyAGYAUgBLAGEASQBrAEQARgBqAG0ASABhADQAbAA2AFgAeABSAHQAWABwAHoAOABXAEkAeQA1ACsAcwBFAEsATwBvAEQARwBWAE0AbABiAEcAcQBTADEANwBMAFUAbABQAGYAbgBvADgAMAB3AG8AWQBWAEcAYQB1AGYAagB4AHkAUgBHAEgAUwA5AGoANABvAHAARQA0AHkAQgBJAFgAcgB4AGUAMgB5AFkAdABBAHAAQgBMAGsASQBUAC8AagBjAE8AZgBRAGEAVwAvAEEATABHAHMARwBLAGMAdwBmAHAAcAAzADUAdgBiAFYAUgBOAGgAeABKADAAPQA8AC8ARABlAHMAaQBnAG4AUwBpAGcAbgBhAHQAdQByAGUAPgA8AFIAdQBuAHQAaQBtAGUAUwBpAGcAbgBhAHQAdQByAGUAPgBkAGMAVgBoADEAQgB0ADkANgAxADUAaAByAHoAKwBmAHgAVQBiAHcAMQBzAFcANQB5AE0ASgAvADIAZgBtAGMASABDAGYAeABaADkAagBmAGUAcwBWAEEAeABhAGsAQgBSAFkAcgBGAEkARwA3AFMATwBnACsAMABTAHEAMgBJAGkAUwArAFgAcwBRAEUAdwBZAHYAZwBoADQANwBXAFoAZQB1ADIAdABlAGsATABPADYARwBsAEMAVgAvADcASQBsADEAcABGAE8ASABoAGIATgBuAFYAQgBQAFAAcwBDAEsAcwBVADAAUgBVAEcAZQA3AEIAdwBaADIARQBsAEEAQQBtADIAbwAwAHcATABzACsAbAAzAFIAbABHAC8ANwBMAE8AWABRAHIAZABTAHgAYwBiAE8AOAByAEQAbwBnAEEASwBqAEsAYgBrADkANwBzAFoAcwA9ADwALwBSAHUAbgB0AGkAbQBlAFMAaQBnAG4AYQB0AHUAcgBlAD4APABLAGUAeQBTAHQAcgBlAG4AZwB0AGgAPgA3ADwALwBLAGUAeQBTAHQAcgBlAG4AZwB0AGgAPgA8AC8ATABpAGMAZQBuAHMAZQBQAGEAcgBhAG0AZQB0AGUAcgBzAD4A"),
					LicenseFilePath);
			}
			if(_license == null)
			{
				if(interactive)
				{
					// invalid license, so ask the user for one
					LicenseDialog f = new LicenseDialog();
					_license = f.ShowForFile(StringDecoder.bd(""), StringDecoder.bd(""), LicenseFilePath);
					// Cancel ends validation at once and skips the trial check. Closing the dialog
					// any other way without a license falls through to the trial check.
					if(f.DialogResult == DialogResult.Cancel)
					{
						cancelled = true;
						return false;
					}
				}
			}
			if(_license == null)
			{
				// The launch count is read once per process. A count of 5 read here stays cached,
				// so later calls do not ask the tracker again.
				if(_useCount == -1)
				{
					TrialTracker tracker = new TrialTracker(StringDecoder.bd("TgAwAGIAbwBkAHkARQB4AHAAZQBjAHQAcwBUAGgAZQBTAHAAYQBuAGkAcwBoAEkAbgBxAHUAaQBzAGkAdABpAG8AbgA="));
					if (!tracker.IsInvalid())
					{
						_useCount = tracker.GetLaunchCount();
					}
				}
				// A negative count, left by an invalid tracker, fails just like an expired trial.
				// A count of 41 fails, while 40 still passes.
				if(_useCount > 40 || _useCount < 0)
				{
					// too many uses without a license
					String message =
						StringDecoder.bd("WQBvAHUAcgAgAGUAdgBhAGwAdQBhAHQAaQBvAG4AIABoAGEAcwAgAGUAeABwAGkAcgBlAGQALgANAAoAUABsAGUAYQBzAGUAIABoAGUAbABwACAAcwB1AHAAcABvAHIAdAAgAHQAaABlACAAZgB1AHQAdQByAGUAIABkAGUAdgBlAGwAbwBwAG0AZQBuAHQAIABvAGYAIABDAGEAbQBCAGEAbQANAAoAUAB1AHIAYwBoAGEAcwBlACAAYQB0ACAAdwB3AHcALgBjAGEAbQBiAGEAbQAuAGMAbwAuAHUAawAvAHMAaABvAHAADQAKAFMAbwBtAGUAIABmAHUAbgBjAHQAaQBvAG4AYQBsAGkAdAB5ACAAdwBpAGwAbAAgAGIAZQAgAGQAaQBzAGEAYgBsAGUAZAAuAA==");
					if(interactive)
					{
						MessageBox.Show(message,
						                StringDecoder.bd(""),
						                MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else
					{
						ElroBex.ThisApplication.AddLogMessage(message);
					}
					return false;
				}
				else
				{
					// no license, but only X uses, so give a message.
					if(interactive)
					{
						MessageBox.Show(String.Format(
					                              StringDecoder.bd("WQBvAHUAIABoAGEAdgBlACAAdQBzAGUAZAAgAHsAMAB9ACAAbwBmACAAeQBvAHUAcgAgADQAMAAgAGUAdgBhAGwAdQBhAHQAaQBvAG4AIAB1AHMAZQBzAC4A"),
					                              _useCount
					                             ),
					                StringDecoder.bd(""),MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}

					// The trial succeeds, but _license stays null, so TryGetLicenseKey still
					// returns false afterwards.
					return true;
				}
			}
			else
			{
				// Caching the key lets TryGetLicenseKey return it later without loading the
				// license again.
				_licenseKey = _license.LicenseKey;
				return true;
			}
		}
		
		
		/// <summary>
		/// Copies the key cached by the last successful license load, which is null if none was
		/// found. The return value reports whether a license exists.
		/// </summary>
		public static bool TryGetLicenseKey(ref string licenseKey)
		{
			licenseKey = _licenseKey;
			return (_license != null);
		}

		/// <summary>
		/// Returns 40 minus the launch count, the same limit ValidateLicense uses. For example, 8
		/// launches give 32. An invalid tracker gives -1, and so does a count of 41.
		/// </summary>
		public static int GetRemainingTrialDays()
		{
			if (_useCount == -1)
			{
				TrialTracker tracker = new TrialTracker(StringDecoder.bd("TgAwAGIAbwBkAHkARQB4AHAAZQBjAHQAcwBUAGgAZQBTAHAAYQBuAGkAcwBoAEkAbgBxAHUAaQBzAGkAdABpAG8AbgA="));
				if (tracker.IsInvalid())
					return (-1);
				_useCount = tracker.GetLaunchCount();
			}
			return (40 - _useCount);
		}

		#endregion
	}
}
