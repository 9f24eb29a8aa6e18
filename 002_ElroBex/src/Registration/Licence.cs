using System;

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
			throw new NotImplementedException();
		}

		/// <summary>
		/// True only when a verified licence key is present.
		/// </summary>
		public static bool IsLicensed()
		{
			throw new NotImplementedException();
		}
	}
}
