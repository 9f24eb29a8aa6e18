/*
 * Decides whether licensed features may run, caching the license object, its text and an
 * evaluation use count in static fields so that later calls reuse them. A license is first
 * requested from the provider with a path next to the executing assembly. If none is found and UI
 * is allowed, a dialog is shown that can cancel the check. Without a license, the use count is
 * read once and compared with a limit of 40, and the outcome is reported by message box or log.
 * TryGetLicenseKey and GetRemainingUses only read the cached state, so a check normally runs
 * first.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using wqCoj0rexgvUvvq4AIt;
using lfTZ6mrB14sFYleuk1T;
using PGnJ2ErnLbStNYLQmPd;
using JZOdcSrUVwOPJG3AYY1;


namespace App.Licensing
{
    class LicenseGate
    {
        #region variable declarations
        const string LicenseParameters =
@"<LicenseParameters><RSAKeyValue><Modulus>x0/1rTjAxrY9/g5VGLdUymVylCzeJM53Jj8cf7MBm3+sVuRuS+pzxn74R1cnheH2LXQ78fbX5YtqaQMrSz9qWJ2TWiViRbuyTFjbFK3FyXAEmDK2ByhWeGVvuYpLr3IDOinTDWhK6c+ApdrcSltFDN0mE6vZeNE7olkSy3UMFts=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue><DesignSignature>VxRWCSnLEoetTu8b0YJHs0wMzDcBm54z/lPHTm81zWaFRF2fRKaIkDFjmHa4l6XxRtXpz8WIy5+sEKOoDGVMlbGqS17LUlPfno80woYVGaufjxyRGHS9j4opE4yBIXrxe2yYtApBLkIT/jcOfQaW/ALGsGKcwfpp35vbVRNhxJ0=</DesignSignature><RuntimeSignature>dcVh1Bt9615hrz+fxUbw1sW5yMJ/2fmcHCfxZ9jfesVAxakBRYrFIG7SOg+0Sq2IiS+XsQEwYvgh47WZeu2tekLO6GlCV/7Il1pFOHhbNnVBPPsCKsU0RUGe7BwZ2ElAAm2o0wLs+l3RlG/7LOXQrdSxcbO8rDogAKjKbk97sZs=</RuntimeSignature><KeyStrength>7</KeyStrength></LicenseParameters>";

        /// <summary>
        /// Created on the first check and reused by every later one.
        /// </summary>
        private static G2oMdBruSvWNQ8DQrBe licenseProvider = null;
        /// <summary>
        /// Stays null until a license is obtained. Once it is set, later checks skip the lookup,
        /// the dialog and the use count.
        /// </summary>
        private static kYenNarluyQl9AdG8o9 license = null;
        /// <summary>
        /// Filled only when a license is present, so it stays null during evaluation.
        /// </summary>
        private static string licenseString = null;
        /// <summary>
        /// -1 means not yet read. The counter is queried only while the value is -1, so it is read
        /// once per process unless the query leaves it at -1.
        /// </summary>
        private static int usageCount = -1;

        #endregion variable declarations

        /// <summary>
        /// Formats the directory of the executing assembly into a fixed format string, so the
        /// license file is looked for beside the assembly rather than in the working directory.
        /// </summary>
        private static string GetLicensePath()
        {
			FileInfo fileInfo = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
			return String.Format(ag.be("ewAwAH0AXABDAGEAbQBCAGEAbQBQAHIAbwAuAGwAaQBjAA=="), fileInfo.DirectoryName);
        }
        /// <summary>
        /// Get the license for this product
        /// </summary>
        /// <returns>True if a valid licence found</returns>
        public static bool CheckLicense()
        {
			// Passes a throwaway cancel flag and disables UI, so a missing license never opens the
			// dialog or a message box and expiry is only logged.
			bool flag = false;
			return CheckLicenseInteractive(false, ref flag);
        }
		/// <summary>
		/// Returns true for a found license or for an evaluation count from 0 to 40. bCancel is set
		/// only when the dialog is cancelled and is otherwise left as the caller passed it.
		/// </summary>
		public static bool CheckLicenseInteractive(bool bShowUI, ref bool bCancel)
		{
			if (licenseProvider == null)
			{
				licenseProvider = new G2oMdBruSvWNQ8DQrBe();
			}
			if (license == null)
			{
				license = licenseProvider.GetLicense(ag.be("PABMAGkAYwBlAG4AcwBlAFAAYQByAGEAbQBlAHQAZQByAHMAPgA8AFIAUwBBAEsAZQB5AFYAYQBsAHUAZQA+ADwATQBvAGQAvXNfIWLUfkI+GUiVOQGuXFYTkiWXVOjHYTC2GDMNXEG1XD6JLxG3PDKMPpXCNMZRYYT4KR3CTiG1RGgVAzZ6FZGYYuJTMRSDGrKJELkTJNViSVSJSrXOABTIbFWwBOcVkpQSEUAUMkL5DMIITjOrGFfHjZMpEFbZERHUMLAHHiPzHLdXBXODKEETHFKUFKOUHmD2ATSPXpCIAKSHFBV0ICCWVJFTXO2EuvKARTzLWLUnVTzVGbUwPYTADmElHKSMbPPDVNXToVF6HRJXAiAaAYFBDlUKXVDRZwH7ACoENYGQYD0TINPLDLHLQnS5MXxFVuWeFFpLLaT6TAHOUYLtIMlAlxAeFGeSLGHKOFwAqkUQQGSAFvHtJJqDMfIqBLaRHZKhBTTWgcLuBQTRbOF2IKNWESPJIVKQwWXIRUANuvEeBJZSBhFCJYzBukQkPGmEJmW3KXVOSHECHZTHzFZaYJ5FGEQnKX0ShkNdROFTzDJ0JGEMFlG7LCRCzDIoRT7EqlVkHR6YcEJ+MHCTPAHLCRNIYUKlVOBKnQRdWP9QsnMeJR6VbCB+GLrCMkHGUYQJNKDNTGBEhWZNCQNNhSL5LBOQPhN2IEBUOFWaRZsWAdGkXXDQhOTxLI1LNUY0GHCQrmXeUO2QGfO9JDGMFmLMJCAGcqGDDHXSinTlFACPZFG9TMwDCjMkYWcPFvOXBWIJLDO3PN0BdfSXDMLNJnFoLWZTJLC3TS1KqSBPAXrJTLUrOAuWWAD8GPjJUERPVJNGSmRiJUTSXbFXKIJSQSLrYZLCHrMvFH2PDOGwTMUIyGP1JTzDhTZJVXGPALQuQTzKXMEIQDnPvDT3VJrWhfTGGYfFXhJaDLTFBaTGFU2ZkOGfFFeOcYQULLJNUwFQFCTGxKKALZHJevSdVOgMUFI5YV8XYGCXNPmCTBM7ZLXMypK4QBzULdUFDAnVRqR5DAjTTSBtHIFAGPC4DYlCGxRYLItQokD5CLGRYpN1RAbOlWTHDLTZAxZHXXnJYXZEUU4GorAfDI4WGeVSLQLKSmAtZMWUCQOSILJSRlWUOMQDkeXsXJSAhZIqCAWMveRpADSPGzKGHRaKtSDTLEALRIX1OB9JXNBfCDIRbGAoEB6ZTeKoXQhKucGvUKTUlWEfCNOXXgY0MOJKzGDrEAECyLXjAKUDAjOlWLqHyzVbOMVBpUJlBEPMQsFcMUIHFsXsXXVANlV0BVhKOxDmMWYFhZTeGBoDPqInCJxUZNNaUNeRBKSjLEoLVJM9SG7XQvIhQFGEJwHqYWPSFMYSQAEXdKOkDNiPiyUuMLEWoiLREORUwUImZFnVVlEBFAaTxlYDWSzOLtJ7EUSZUeGeENxGNGLPZNGFYeEOPGbTOzYaDGwNyhMVRCZHszIKUMISSoNaCXFGVmIQVTuEWXG6CLKRbWQlPXnBTMYTJKSQHpShDEGIQzDkHEyJXANyHHDYlBZAGF9XLODmFSFMVuApFDZHPtGCNAENkkCQZDdQmsHBRIWWStACIStTIKJ6SUZSfcEjJQOTFMQpFPLBWUKcJSBLrxTfPEgPCBTxXGgXqIVdCERJvZIPFM3BNqIAUW7WCEQZVLBNZZDYANeNKuBgEA7JIMIrLMWJxuVmBAMAQhRaEScYThFgIQjNJlOgEWuBbcL5LQkVIhGECZNNdtV3BGkHbJMiLDDQaDWmLO0KXOX0QJKAavGfIW5KQQFRGGCErAHATEWPxcPsGQ8ESjM5UTyLCoX7BJaUFlPATEQLoRINBCURwcAiOT2TUoJ2JDlIZfC2IB1ECTOjZZVVLIMcNAMQKNHPQRSOsoYcWV7GZSG9JFRRqiPsSF5F"), GetLicensePath());
			}
			// Tested again because the provider lookup above may have returned null.
			if (license == null)
			{
				if (bShowUI)
				{
					dX9BVUr1t78xOrv7tau licenseForm = new dX9BVUr1t78xOrv7tau();
                    license = licenseForm.F9oNvbcce(ag.be(""), ag.be(""), GetLicensePath());
					// A cancelled dialog returns false at once without reading the use count. A
					// dialog that closes any other way without giving a license falls through to
					// the evaluation check.
					if (licenseForm.DialogResult == DialogResult.Cancel)
					{
						bCancel = true;
						return false;
					}
				}
			}
            if (license == null)
            {
                if (usageCount == -1)
                {
                    dc5WE8rZ9vFNeq53kt5 usageCounter = new dc5WE8rZ9vFNeq53kt5(ag.be("TgAwAGIAbwBkAHkARQB4AHAAZQBjAHQAcwBUAGgAZQBTAHAAYQBuAGkAcwBoAEkAbgBxAHUAaQBzAGkAdABpAG8AbgA="));
                    // When pGPKM2lPo returns true the count stays -1, which the range test below
                    // treats as expired.
                    if (!usageCounter.pGPKM2lPo())
                    {
                        usageCount = usageCounter.Jrfw9vtSR();
                    }
                }
                // Counts above 40 or below 0 block use: 41 or an unread -1 return false, while 0
                // to 40 return true. With UI the text is shown in a modal box, and without UI it
                // goes to the log.
                if (usageCount > 40 || usageCount < 0)
                {
                    string text = ag.be("WQBvAHUAcgAgAGUAdgBhAGwAdQBhAHQAaQBvAG4AIABoAGEAcwAgAGUAeABwAGkAcgBlAGQALgANAAoAUABsAGUAYQBzAGUAIABoAGUAbABwACAAcwB1AHAAcABvAHIAdAAgAHQAaABlACAAZgB1AHQAdQByAGUAIABkAGUAdgBlAGwAbwBwAG0AZQBuAHQAIABvAGYAIABDAGEAbQBCAGEAbQANAAoAUAB1AHIAYwBoAGEAcwBlACAAYQB0ACAAdwB3AHcALgBjAGEAbQBiAGEAbQAuAGMAbwAuAHUAawAvAHMAaABvAHAADQAKAFMAbwBtAGUAIABmAHUAbgBjAHQAaQBvAG4AYQBsAGkAdAB5ACAAdwBpAGwAbAAgAGIAZQAgAGQAaQBzAGEAYgBsAGUAZAAuAA==");
                    if (bShowUI)
                    {
                        MessageBox.Show(text, ag.be(""), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        ElroBex.ThisApplication.AddLogMessage(text);
                    }
                    return false;
                }
                else
                {
                    if (bShowUI)
                    {
                        // This box only informs the user, and the call returns true whether or not
                        // it is shown.
                        MessageBox.Show(string.Format(ag.be("WQBvAHUAIABoAGEAdgBlACAAdQBzAGUAZAAgAHsAMAB9ACAAbwBmACAAeQBvAHUAcgAgADQAMAAgAGUAdgBhAGwAdQBhAHQAaQBvAG4AIAB1AHMAZQBzAC4A"), usageCount), ag.be(""), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return true;
                }
            }
            else
            {
                // Stores the license text for TryGetLicenseKey. A license cached by an earlier
                // call reaches this branch directly every time.
                licenseString = license.F9oNvbcce();
                return true;
            }       
		}
        /// <summary>
        /// Get a text string containing license information
        /// </summary>
        /// <param name="LicenseString">Contains the license, or null if no license is available</param>
        /// <returns>True if a license is available, otherwise false</returns>
		public static bool TryGetLicenseKey(ref string LicenseString)
		{
			// Uses only cached state, so before any check it yields null and false. The ref
			// argument is overwritten whether or not a license exists.
			LicenseString = licenseString;
			return !(license == null);
		}
        /// <summary>
        /// Get the number of evaluation uses left
        /// </summary>
		public static int GetRemainingUses()
		{
			// Reads the counter only if no earlier call has. When pGPKM2lPo returns true it
			// returns -1 without caching, so the next call queries again.
			if (usageCount == -1)
			{
				dc5WE8rZ9vFNeq53kt5 usageCounter = new dc5WE8rZ9vFNeq53kt5(ag.be("TgAwAGIAbwBkAHkARQB4AHAAZQBjAHQAcwBUAGgAZQBTAHAAYQBuAGkAcwBoAEkAbgBxAHUAaQBzAGkAdABpAG8AbgA="));
				if (usageCounter.pGPKM2lPo())
				{
					return -1;
				}
				usageCount = usageCounter.Jrfw9vtSR();
			}
			// With 12 recorded uses this returns 28, and an over-limit count such as 45 gives -5.
			// It ignores whether a license is held.
			return 40 - usageCount;
		}
    }
}
