using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ElroBex.Tests
{
	/// <summary>
	/// Each program start runs in an application domain of its own (a fresh licence client and
	/// registry cache) whose Mono registry lies in the test's own folder (MONO_REGISTRY_PATH),
	/// so this machine's trial counter is never touched.
	/// </summary>
	public class LicenceTests : IDisposable
	{
		readonly string _registry = Path.Combine(Path.GetTempPath(), "elrobex-licence-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			if (Directory.Exists(_registry))
				Directory.Delete(_registry, true);
		}

		/// <summary>The licence state as one program start sees it.</summary>
		public class Start : MarshalByRefObject
		{
			public bool ToolpathsToGeometryAllowed()
			{
				return Registration.Licence.IsValid();
			}

			public bool ScriptAllowed()
			{
				Type checker = typeof(Registration.Licence).Assembly.GetType("ElroBex.Scripting._InternalLicenceChecker");
				return (bool)checker.GetMethod("IsLicenced").Invoke(null, null);
			}

			/// <summary>40 less the starts counted so far.</summary>
			public int RemainingStarts()
			{
				return (int)Client.GetMethod("GetRemainingTrialDays").Invoke(null, null);
			}

			/// <summary>
			/// Starts the program n more times in this domain: each time the client forgets the
			/// count it read, as a new process begins, and checks again. True if all were allowed.
			/// </summary>
			public bool Restarts(int n)
			{
				bool allowed = true;
				for (int i = 0; i < n; i++)
				{
					Client.GetField("_useCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -1);
					allowed &= ToolpathsToGeometryAllowed();
				}
				return allowed;
			}

			static Type Client
			{
				get { return typeof(Registration.Licence).Assembly.GetType("Licensing.LicenseManager"); }
			}

			public bool IsLicensed()
			{
				return ElroBexAdmin.IsLicensed();
			}

			/// <summary>Overwrites the stored launch count of the one trial key with other bytes.</summary>
			public void TamperCount()
			{
				RegistryKey clsid = Registry.ClassesRoot.OpenSubKey("CLSID");
				RegistryKey count = clsid.OpenSubKey(clsid.GetSubKeyNames()[0] + "\\TypeLib", true);
				count.SetValue(null, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
				count.Close();
				clsid.Close();
			}

			/// <summary>The provider's answer for a key file, with the client's own public key.</summary>
			public bool KeyFileVerifies(string file)
			{
				Assembly cad = typeof(Registration.Licence).Assembly;
				string parameters = (string)Client.GetField("LicenseParameters", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
				object provider = Activator.CreateInstance(cad.GetType("Licensing.LicenseProvider"), true);
				return provider.GetType().GetMethod("GetLicense").Invoke(provider, new object[] { parameters, file }) != null;
			}
		}

		T Run<T>(Func<Start, T> job)
		{
			string saved = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", _registry);
			AppDomain domain = AppDomain.CreateDomain("start", null,
				new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(new Uri(typeof(Start).Assembly.CodeBase).LocalPath) });
			try
			{
				return job((Start)domain.CreateInstanceAndUnwrap(typeof(Start).Assembly.FullName, typeof(Start).FullName));
			}
			finally
			{
				AppDomain.Unload(domain);
				Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", saved);
			}
		}

		[Fact]
		public void TrialRunsFortyStartsThenRefusesScriptsAndToolpathsToGeometry()
		{
			Assert.Equal(39, Run(s => s.ScriptAllowed() && !s.IsLicensed() ? s.RemainingStarts() : -1));
			Assert.True(Run(s => s.Restarts(39)));
			Assert.False(Run(s => s.ScriptAllowed()));
			Assert.False(Run(s => s.ToolpathsToGeometryAllowed()));
		}

		[Fact]
		public void TamperedCounterIsExpired()
		{
			Assert.True(Run(s => s.ScriptAllowed()));
			Run(s => { s.TamperCount(); return 0; });
			Assert.False(Run(s => s.ScriptAllowed() || s.ToolpathsToGeometryAllowed()));
		}

		[Fact]
		public void KeyFormTakesItsTextsFromItsHiddenResourcesAndKeepsItsLayoutWithTheKeyBoxFirst()
		{
			Type form = typeof(Registration.Licence).Assembly.GetType("LicenseUi.LicenseKeyForm");
			using (Form f = (Form)Activator.CreateInstance(form))
			{
				Button ok = (Button)f.AcceptButton, cancel = (Button)f.CancelButton;
				Assert.True(ok.Left < cancel.Left && ok.Bottom <= f.ClientSize.Height);
				Assert.All(f.Controls.Cast<Control>(), c => Assert.Equal("", c.Text));
				Assert.Equal("", f.Text);
				f.Show();
				Assert.IsType<TextBox>(f.ActiveControl);
			}
		}

		[Fact]
		public void MissingOrUnverifiedKeyFileGivesNoLicence()
		{
			string file = Path.Combine(_registry, "key.lic");
			Assert.False(Run(s => s.KeyFileVerifies(file)));
			Directory.CreateDirectory(_registry);
			File.WriteAllText(file, "ElroBex user:" + Convert.ToBase64String(new byte[128]));
			Assert.False(Run(s => s.KeyFileVerifies(file)));
			Assert.False(Run(s => s.IsLicensed()));
		}
	}
}
