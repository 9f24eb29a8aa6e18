/*
 * Decides once per process whether the application may run, caching its state in static fields.
 * TryLoadLicense creates the manager if needed and loads a license from a path beside the
 * executing assembly. In interactive mode it offers LicenseKeyForm when no license is found, and
 * otherwise falls back to an evaluation count read through LicenseChecker and capped at 40.
 * CheckLicense is the non-interactive entry point. TryGetLicenseKey and GetRemainingDays only read
 * what TryLoadLicense or a fresh checker leave in the shared fields.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using OgVtyQM3S1ugl7OU5fD;
using JS6uHAM0pogA9WSuv8W;
using MEf3gbMSsN0bSnJsNk2;
using ElroBex;
using LicenseUi;
namespace Licensing {
    internal class LicenseLoader {
        private const string LicenseParameters = "<LicenseParameters><RSAKeyValue><Modulus>x0/1rTjAxrY9/g5VGLdUymVylCzeJM53Jj8cf7MBm3+sVuRuS+pzxn74R1cnheH2LXQ78fbX5YtqaQMrSz9qWJ2TWiViRbuyTFjbFK3FyXAEmDK2ByhWeGVvuYpLr3IDOinTDWhK6c+ApdrcSltFDN0mE6vZeNE7olkSy3UMFts=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue><DesignSignature>VxRWCSnLEoetTu8b0YJHs0wMzDcBm54z/lPHTm81zWaFRF2fRKaIkDFjmHa4l6XxRtXpz8WIy5+sEKOoDGVMlbGqS17LUlPfno80woYVGaufjxyRGHS9j4opE4yBIXrxe2yYtApBLkIT/jcOfQaW/ALGsGKcwfpp35vbVRNhxJ0=</DesignSignature><RuntimeSignature>dcVh1Bt9615hrz+fxUbw1sW5yMJ/2fmcHCfxZ9jfesVAxakBRYrFIG7SOg+0Sq2IiS+XsQEwYvgh47WZeu2tekLO6GlCV/7Il1pFOHhbNnVBPPsCKsU0RUGe7BwZ2ElAAm2o0wLs+l3RlG/7LOXQrdSxcbO8rDogAKjKbk97sZs=</RuntimeSignature><KeyStrength>7</KeyStrength></LicenseParameters>";

        private static LicenseManager licenseManager;

        private static LicenseInfo license;

        private static string licenseKey;

        /// <summary>
        /// A value of -1 means the count has not been read yet. It stays -1 after a read in which
        /// mKw8FTGh9 returned true, so the next call builds a new checker.
        /// </summary>
        private static int evaluationCount = -1;

        /// <summary>
        /// FileInfo is used only to get the directory of the executing assembly, and the file name
        /// is joined onto that directory.
        /// </summary>
        private static string LicenseFilePath
        {
            get
            {
                FileInfo fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
                return Path.Combine(fileInfo.DirectoryName, StringDecoder.bp(""));
            }
        }

        /// <summary>
        /// Non-interactive: no dialog or message box appears, the expiry text goes to the
        /// application log, and the cancelled flag is thrown away.
        /// </summary>
        public static bool CheckLicense()
        {
            bool cancelled = false;
            return LicenseLoader.TryLoadLicense(false, ref cancelled);
        }

        public static bool TryLoadLicense(bool interactive, ref bool cancelled)
        {
            bool result;
            try
            {
                if (licenseManager == null)
                {
                    licenseManager = new LicenseManager();
                }
                // After a license is obtained it stays cached, and later calls never read the file
                // again.
                if (license == null)
                {
                    license = licenseManager.GetLicense(StringDecoder.bp("PABMAGkAYwBlAG4AcwBlAFAAYQByAGEAbQBlAHQAZQByAHMAPgA8AFIAUwBBAEsAZQB5AFYAYQBsAHUAZQA+ADwATQBvAGQAvXNfIWLUfkI+GUiVOQGuXFYTkiWXVOjHYTC2GDMNXEG1XD6JLxG3PDKMPpXCNMZRYYT4KR3CTiG1RGgVAzZ6FZGYYuJTMRSDGrKJELkTJNViSVSJSrXOABTIbFWwBOcVkpQSEUAUMkL5DMIITjOrGFfHjZMpEFbZERHUMLAHHiPzHLdXBXODKEETHFKUFKOUHmD2ATSPXpCIAKSHFBV0ICCWVJFTXO2EuvKARTzLWLUnVTzVGbUwPYTADmElHKSMbPPDVNXToVF6HRJXAiAaAYFBDlUKXVDRZwH7ACoENYGQYD0TINPLDLHLQnS5MXxFVuWeFFpLLaT6TAHOUYLtIMlAlxAeFGeSLGHKOFwAqkUQQGSAFvHtJJqDMfIqBLaRHZKhBTTWgcLuBQTRbOF2IKNWESPJIVKQwWXIRUANuvEeBJZSBhFCJYzBukQkPGmEJmW3KXVOSHECHZTHzFZaYJ5FGEQnKX0ShkNdROFTzDJ0JGEMFlG7LCRCzDIoRT7EqlVkHR6YcEJ+MHCTPAHLCRNIYUKlVOBKnQRdWP9QsnMeJR6VbCB+GLrCMkHGUYQJNKDNTGBEhWZNCQNNhSL5LBOQPhN2IEBUOFWaRZsWAdGkXXDQhOTxLI1LNUY0GHCQrmXeUO2QGfO9JDGMFmLMJCAGcqGDDHXSinTlFACPZFG9TMwDCjMkYWcPFvOXBWIJLDO3PN0BdfSXDMLNJnFoLWZTJLC3TS1KqSBPAXrJTLUrOAuWWAD8GPjJUERPVJNGSmRiJUTSXbFXKIJSQSLrYZLCHrMvFH2PDOGwTMUIyGP1JTzDhTZJVXGPALQuQTzKXMEIQDnPvDT3VJrWhfTGGYfFXhJaDLTFBaTGFU2ZkOGfFFeOcYQULLJNUwFQFCTGxKKALZHJevSdVOgMUFI5YV8XYGCXNPmCTBM7ZLXMypK4QBzULdUFDAnVRqR5DAjTTSBtHIFAGPC4DYlCGxRYLItQokD5CLGRYpN1RAbOlWTHDLTZAxZHXXnJYXZEUU4GorAfDI4WGeVSLQLKSmAtZMWUCQOSILJSRlWUOMQDkeXsXJSAhZIqCAWMveRpADSPGzKGHRaKtSDTLEALRIX1OB9JXNBfCDIRbGAoEB6ZTeKoXQhKucGvUKTUlWEfCNOXXgY0MOJKzGDrEAECyLXjAKUDAjOlWLqHyzVbOMVBpUJlBEPMQsFcMUIHFsXsXXVANlV0BVhKOxDmMWYFhZTeGBoDPqInCJxUZNNaUNeRBKSjLEoLVJM9SG7XQvIhQFGEJwHqYWPSFMYSQAEXdKOkDNiPiyUuMLEWoiLREORUwUImZFnVVlEBFAaTxlYDWSzOLtJ7EUSZUeGeENxGNGLPZNGFYeEOPGbTOzYaDGwNyhMVRCZHszIKUMISSoNaCXFGVmIQVTuEWXG6CLKRbWQlPXnBTMYTJKSQHpShDEGIQzDkHEyJXANyHHDYlBZAGF9XLODmFSFMVuApFDZHPtGCNAENkkCQZDdQmsHBRIWWStACIStTIKJ6SUZSfcEjJQOTFMQpFPLBWUKcJSBLrxTfPEgPCBTxXGgXqIVdCERJvZIPFM3BNqIAUW7WCEQZVLBNZZDYANeNKuBgEA7JIMIrLMWJxuVmBAMAQhRaEScYThFgIQjNJlOgEWuBbcL5LQkVIhGECZNNdtV3BGkHbJMiLDDQaDWmLO0KXOX0QJKAavGfIW5KQQFRGGCErAHATEWPxcPsGQ8ESjM5UTyLCoX7BJaUFlPATEQLoRINBCURwcAiOT2TUoJ2JDlIZfC2IB1ECTOjZZVVLIMcNAMQKNHPQRSOsoYcWV7GZSG9JFRRqiPsSF5F"), LicenseFilePath);
                }
                // The key dialog is offered only when the file produced no license and the caller
                // allows user interaction.
                if (license == null && interactive)
                {
                    LicenseKeyForm form = new LicenseKeyForm();
                    license = form.ShowForFile(StringDecoder.bp(""), StringDecoder.bp(""), LicenseFilePath);
                    // Only an explicit cancel stops here. A blank key or a rejected key leaves
                    // license null and falls through to the evaluation path.
                    if (form.DialogResult == DialogResult.Cancel)
                    {
                        cancelled = true;
                        result = false;
                        return result;
                    }
                }
                string text;
                if (license == null)
                {
                    // The count is read lazily. A true result from mKw8FTGh9 skips dLipcsCCN and
                    // leaves the count at -1.
                    if (evaluationCount == -1)
                    {
                        LicenseChecker checker = new LicenseChecker(StringDecoder.bp("TgAwAGIAbwBkAHkARQB4AHAAZQBjAHQAcwBUAGgAZQBTAHAAYQBuAGkAcwBoAEkAbgBxAHUAaQBzAGkAdABpAG8AbgA="));
                        if (!checker.mKw8FTGh9())
                        {
                            evaluationCount = checker.dLipcsCCN();
                        }
                    }
                    // With a limit of 40, a count of 40 still passes and 41 fails. A count that is
                    // still -1 is below 0, so it is also treated as expired.
                    if (evaluationCount > 40 || evaluationCount < 0)
                    {
                        text = StringDecoder.bp("WQBvAHUAcgAgAGUAdgBhAGwAdQBhAHQAaQBvAG4AIABoAGEAcwAgAGUAeABwAGkAcgBlAGQALgANAAoAUABsAGUAYQBzAGUAIABoAGUAbABwACAAcwB1AHAAcABvAHIAdAAgAHQAaABlACAAZgB1AHQAdQByAGUAIABkAGUAdgBlAGwAbwBwAG0AZQBuAHQAIABvAGYAIABDAGEAbQBCAGEAbQANAAoAUAB1AHIAYwBoAGEAcwBlACAAYQB0ACAAdwB3AHcALgBjAGEAbQBiAGEAbQAuAGMAbwAuAHUAawAvAHMAaABvAHAADQAKAFMAbwBtAGUAIABmAHUAbgBjAHQAaQBvAG4AYQBsAGkAdAB5ACAAdwBpAGwAbAAgAGIAZQAgAGQAaQBzAGEAYgBsAGUAZAAuAA==");
                        // Interactive callers see a warning box; non-interactive callers get the
                        // same text written through ThisApplication.AddLogMessage.
                        if (interactive)
                        {
                            MessageBox.Show(text, StringDecoder.bp(""), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            ThisApplication.AddLogMessage(text);
                        }
                        result = false;
                        return result;
                    }
                    if (interactive)
                    {
                        // While still within the limit, interactive callers are shown the current
                        // count formatted into a message, and the method still returns true.
                        MessageBox.Show(string.Format(StringDecoder.bp("WQBvAHUAIABoAGEAdgBlACAAdQBzAGUAZAAgAHsAMAB9ACAAbwBmACAAeQBvAHUAcgAgADQAMAAgAGUAdgBhAGwAdQBhAHQAaQBvAG4AIAB1AHMAZQBzAC4A"), evaluationCount), StringDecoder.bp(""), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    result = true;
                }
                else
                {
                    // The key value taken from the license is cached here so that TryGetLicenseKey
                    // can return it without reloading.
                    licenseKey = license.XvRMZUkUE();
                    result = true;
                }
            }
            catch (Exception)
            {
                // Any exception from loading, the dialog or the checker turns into false, and
                // cancelled keeps whatever value it had.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// licenseKey is set only when a license exists, and license is never cleared once set, so
        /// key comes back null whenever this returns false.
        /// </summary>
        public static bool TryGetLicenseKey(ref string key)
        {
            key = licenseKey;
            return !(license == null);
        }

        /// <summary>
        /// If the count is not cached, it is read the same way as in TryLoadLicense, returning -1
        /// when mKw8FTGh9 is true. Otherwise the result is 40 minus the count: 12 used gives 28,
        /// and 45 used gives -5.
        /// </summary>
        public static int GetRemainingDays()
        {
            if (evaluationCount == -1)
            {
                LicenseChecker checker = new LicenseChecker(StringDecoder.bp("TgAwAGIAbwBkAHkARQB4AHAAZQBjAHQAcwBUAGgAZQBTAHAAYQBuAGkAcwBoAEkAbgBxAHUAaQBzAGkAdABpAG8AbgA="));
                if (checker.mKw8FTGh9())
                {
                    return -1;
                }
                evaluationCount = checker.dLipcsCCN();
            }
            return 40 - evaluationCount;
        }
    }
}
