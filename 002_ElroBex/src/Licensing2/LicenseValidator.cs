/*
 * Decides whether the application may run, either with a loaded license or within a limited number
 * of evaluation uses. ValidateLicense first asks LicenseService for a license tied to a file
 * beside the assembly. If none is found and dialogs are allowed, it shows LicenseDialog; if there
 * is still no license, it checks the evaluation counter against MaxEvaluations. Static fields
 * cache the service, the license, its key and the evaluation count for the life of the process, so
 * later calls and the other methods reuse the first result. TryGetLicenseKey only reports a key
 * after a successful licensed validation.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ElroBex;
using Licensing;

namespace Licensing2
{
    internal class LicenseValidator
    {
        private const string LicenseParameters = "LICENSE_PARAMETERS_PLACEHOLDER";
        /// <summary>
        /// The check fails only when the count is above this value, so a count of exactly 40 still
        /// passes.
        /// </summary>
        private const int MaxEvaluations = 40;
        /// <summary>
        /// Passed through StringDecoder.Decode before it is given to EvaluationCounter.
        /// </summary>
        private const string EvaluationCounterKey = "TgAwAGIAbwBkAHkARQB4AHAAZQBjAHQAcwBUAGgAZQBTAHAAYQBuAGkAcwBoAEkAbgBxAHUAaQBzAGkAdABpAG8AbgA=";

        private static LicenseService _licenseService = null;
        private static LicenseInfo _license = null;
        private static string _licenseKey = null;
        /// <summary>
        /// -1 means the count has not been read yet, or the read failed.
        /// </summary>
        private static int _evaluationCount = -1;

        /// <summary>
        /// Resolves to a file in the directory of the executing assembly, with the file name taken
        /// from StringDecoder.
        /// </summary>
        private static string LicenseFile
        {
            get
            {
                FileInfo fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
                return Path.Combine(fi.DirectoryName, StringDecoder.Decode(""));
            }
        }

        /// <summary>
        /// With no dialogs, a missing license goes straight to the evaluation check, messages are
        /// logged instead of shown, and the cancel flag is discarded.
        /// </summary>
        public static bool ValidateSilently()
        {
            bool cancelled = false;
            return ValidateLicense(false, ref cancelled);
        }

        public static bool ValidateLicense(bool showDialogs, ref bool cancelled)
        {
            try {
                if (_licenseService == null) {
                    _licenseService = new LicenseService();
                }
                // Once a license is loaded, later calls skip GetLicense and reuse the cached one.
                if (_license == null) {
                    _license = _licenseService.GetLicense(StringDecoder.Decode("PABMAGkAYwBlAG4AcwBlAFAAYQByAGEAbQBlAHQAZQByAHMAPgA8AFIAUwBBAEsAZQB5AFYAYQBsAHUAZQA+ADwATQBvAGQAvXNfIWLUfkI+GUiVOQGuXFYTkiWXVOjHYTC2GDMNXEG1XD6JLxG3PDKMPpXCNMZRYYT4KR3CTiG1RGgVAzZ6FZGYYuJTMRSDGrKJELkTJNViSVSJSrXOABTIbFWwBOcVkpQSEUAUMkL5DMIITjOrGFfHjZMpEFbZERHUMLAHHiPzHLdXBXODKEETHFKUFKOUHmD2ATSPXpCIAKSHFBV0ICCWVJFTXO2EuvKARTzLWLUnVTzVGbUwPYTADmElHKSMbPPDVNXToVF6HRJXAiAaAYFBDlUKXVDRZwH7ACoENYGQYD0TINPLDLHLQnS5MXxFVuWeFFpLLaT6TAHOUYLtIMlAlxAeFGeSLGHKOFwAqkUQQGSAFvHtJJqDMfIqBLaRHZKhBTTWgcLuBQTRbOF2IKNWESPJIVKQwWXIRUANuvEeBJZSBhFCJYzBukQkPGmEJmW3KXVOSHECHZTHzFZaYJ5FGEQnKX0ShkNdROFTzDJ0JGEMFlG7LCRCzDIoRT7EqlVkHR6YcEJ+MHCTPAHLCRNIYUKlVOBKnQRdWP9QsnMeJR6VbCB+GLrCMkHGUYQJNKDNTGBEhWZNCQNNhSL5LBOQPhN2IEBUOFWaRZsWAdGkXXDQhOTxLI1LNUY0GHCQrmXeUO2QGfO9JDGMFmLMJCAGcqGDDHXSinTlFACPZFG9TMwDCjMkYWcPFvOXBWIJLDO3PN0BdfSXDMLNJnFoLWZTJLC3TS1KqSBPAXrJTLUrOAuWWAD8GPjJUERPVJNGSmRiJUTSXbFXKIJSQSLrYZLCHrMvFH2PDOGwTMUIyGP1JTzDhTZJVXGPALQuQTzKXMEIQDnPvDT3VJrWhfTGGYfFXhJaDLTFBaTGFU2ZkOGfFFeOcYQULLJNUwFQFCTGxKKALZHJevSdVOgMUFI5YV8XYGCXNPmCTBM7ZLXMypK4QBzULdUFDAnVRqR5DAjTTSBtHIFAGPC4DYlCGxRYLItQokD5CLGRYpN1RAbOlWTHDLTZAxZHXXnJYXZEUU4GorAfDI4WGeVSLQLKSmAtZMWUCQOSILJSRlWUOMQDkeXsXJSAhZIqCAWMveRpADSPGzKGHRaKtSDTLEALRIX1OB9JXNBfCDIRbGAoEB6ZTeKoXQhKucGvUKTUlWEfCNOXXgY0MOJKzGDrEAECyLXjAKUDAjOlWLqHyzVbOMVBpUJlBEPMQsFcMUIHFsXsXXVANlV0BVhKOxDmMWYFhZTeGBoDPqInCJxUZNNaUNeRBKSjLEoLVJM9SG7XQvIhQFGEJwHqYWPSFMYSQAEXdKOkDNiPiyUuMLEWoiLREORUwUImZFnVVlEBFAaTxlYDWSzOLtJ7EUSZUeGeENxGNGLPZNGFYeEOPGbTOzYaDGwNyhMVRCZHszIKUMISSoNaCXFGVmIQVTuEWXG6CLKRbWQlPXnBTMYTJKSQHpShDEGIQzDkHEyJXANyHHDYlBZAGF9XLODmFSFMVuApFDZHPtGCNAENkkCQZDdQmsHBRIWWStACIStTIKJ6SUZSfcEjJQOTFMQpFPLBWUKcJSBLrxTfPEgPCBTxXGgXqIVdCERJvZIPFM3BNqIAUW7WCEQZVLBNZZDYANeNKuBgEA7JIMIrLMWJxuVmBAMAQhRaEScYThFgIQjNJlOgEWuBbcL5LQkVIhGECZNNdtV3BGkHbJMiLDDQaDWmLO0KXOX0QJKAavGfIW5KQQFRGGCErAHATEWPxcPsGQ8ESjM5UTyLCoX7BJaUFlPATEQLoRINBCURwcAiOT2TUoJ2JDlIZfC2IB1ECTOjZZVVLIMcNAMQKNHPQRSOsoYcWV7GZSG9JFRRqiPsSF5F"), LicenseFile);
                }
                LicenseDialog dialog;
                // The dialog's result replaces the missing license. Cancel sets cancelled and
                // fails, but any other close that still returns no license falls through to the
                // evaluation check.
                if (_license == null) {
                    if (showDialogs) {
                        dialog = new LicenseDialog();
                        _license = dialog.ShowLicenseDialog(StringDecoder.Decode(""), StringDecoder.Decode(""), LicenseFile);
                        if (dialog.DialogResult == DialogResult.Cancel) {
                            cancelled = true;
                            return false;
                        }
                    }
                }
                EvaluationCounter counter;
                string message;
                if (_license == null) {
                    // The counter is read only once. If it reports an error, the count stays -1
                    // and the range check below rejects it.
                    if (_evaluationCount == -1) {
                        counter = new EvaluationCounter(StringDecoder.Decode(EvaluationCounterKey));
                        if (!counter.HasError()) {
                            _evaluationCount = counter.GetCount();
                        }
                    }
                    // Example: a count of 40 passes, 41 fails, and -1 (no successful read) also
                    // fails.
                    if (_evaluationCount > MaxEvaluations || _evaluationCount < 0) {
                        message = StringDecoder.Decode("WQBvAHUAcgAgAGUAdgBhAGwAdQBhAHQAaQBvAG4AIABoAGEAcwAgAGUAeABwAGkAcgBlAGQALgANAAoAUABsAGUAYQBzAGUAIABoAGUAbABwACAAcwB1AHAAcABvAHIAdAAgAHQAaABlACAAZgB1AHQAdQByAGUAIABkAGUAdgBlAGwAbwBwAG0AZQBuAHQAIABvAGYAIABDAGEAbQBCAGEAbQANAAoAUAB1AHIAYwBoAGEAcwBlACAAYQB0ACAAdwB3AHcALgBjAGEAbQBiAGEAbQAuAGMAbwAuAHUAawAvAHMAaABvAHAADQAKAFMAbwBtAGUAIABmAHUAbgBjAHQAaQBvAG4AYQBsAGkAdAB5ACAAdwBpAGwAbAAgAGIAZQAgAGQAaQBzAGEAYgBsAGUAZAAuAA==");
                        if (showDialogs) {
                            MessageBox.Show(message, StringDecoder.Decode(""), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        } else {
                            ThisApplication.AddLogMessage(message);
                        }
                        return false;
                    }
                    // The evaluation use is allowed and the count is shown in the message, but no
                    // license key is stored.
                    if (showDialogs) {
                        MessageBox.Show(string.Format(StringDecoder.Decode("WQBvAHUAIABoAGEAdgBlACAAdQBzAGUAZAAgAHsAMAB9ACAAbwBmACAAeQBvAHUAcgAgADQAMAAgAGUAdgBhAGwAdQBhAHQAaQBvAG4AIAB1AHMAZQBzAC4A"), _evaluationCount), StringDecoder.Decode(""), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return true;
                }
                // The key is cached only when a real license exists, for TryGetLicenseKey.
                _licenseKey = _license.GetKey();
                return true;
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Depends on an earlier ValidateLicense call: before that, or when running on evaluation,
        /// it returns false and sets key to null.
        /// </summary>
        public static bool TryGetLicenseKey(ref string key)
        {
            key = _licenseKey;
            return _license != null;
        }

        public static int GetRemainingEvaluations()
        {
            // Shares the cached count with ValidateLicense. A read error returns -1 without
            // caching, so the next call tries again.
            if (_evaluationCount == -1) {
                EvaluationCounter counter = new EvaluationCounter(StringDecoder.Decode(EvaluationCounterKey));
                if (counter.HasError()) {
                    return -1;
                }
                _evaluationCount = counter.GetCount();
            }
            // Example: a count of 15 gives 25 remaining, and a count above 40 gives a negative
            // number.
            return MaxEvaluations - _evaluationCount;
        }
    }
}
