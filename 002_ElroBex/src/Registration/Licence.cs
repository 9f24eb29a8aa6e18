using System;
using Licensing;

namespace Registration
{
	/// <summary>
	/// Public licence state of the library, answered by the licence client
	/// (Licensing.LicenseManager).
	/// </summary>
	public static class Licence
	{
		/// <summary>
		/// True when a licence key is present or the trial is still running.
		/// </summary>
		public static bool IsValid()
		{
			return LicenseManager.CheckLicense();
		}

		/// <summary>
		/// True only when a verified licence key is present.
		/// </summary>
		public static bool IsLicensed()
		{
			string key = null;
			return LicenseManager.TryGetLicenseKey(ref key);
		}

		/// <summary>
		/// The check at start: without a licence the key form asks for one, then the trial is
		/// counted. False only when the user cancels the form.
		/// </summary>
		public static bool CheckAtStart()
		{
			bool cancelled = false;
			LicenseManager.ValidateLicense(true, ref cancelled);
			return !cancelled;
		}
	}
}
