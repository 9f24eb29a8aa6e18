using System;

namespace ElroBex.Scripting
{
    /// <summary>
    /// Licence gate for running scripts.
    /// </summary>
    internal static class _InternalLicenceChecker
    {
        /// <summary>
        /// True when a licence key is present or the trial is still running.
        /// </summary>
        public static bool IsLicenced()
        {
            return Licensing.LicenseManager.CheckLicense();
        }
    }
}
