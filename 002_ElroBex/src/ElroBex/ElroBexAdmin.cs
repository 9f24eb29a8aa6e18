namespace ElroBex
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Security.AccessControl;
	using System.Security.Principal;
	using System.Windows.Forms;

	using Microsoft.Win32;

	using Licensing;

	/// <summary>
	/// Set-up tasks that need administrator rights (the -e and -p switches), the checks the
	/// program makes at start for them, and the licence state the start-up reads. A task the
	/// platform cannot do is logged with the reason.
	/// </summary>
	public static class ElroBexAdmin
	{
		// The drawing file's extension (CADFile's file filter) and its registry file type.
		private const string DrawingExtension = ".ebx";
		private const string DrawingFileType = "ElroBex.Drawing";

		/// <summary>
		/// Registers the drawing file type with the program (switch -e).
		/// </summary>
		public static void SetCBFileAssociation()
		{
			try
			{
				using (RegistryKey ext = Registry.ClassesRoot.CreateSubKey(DrawingExtension))
				{
					ext.SetValue(string.Empty, DrawingFileType);
				}
				using (RegistryKey command = Registry.ClassesRoot.CreateSubKey(DrawingFileType + @"\shell\open\command"))
				{
					command.SetValue(string.Empty, string.Format("\"{0}\" \"%1\"", Application.ExecutablePath));
				}
				ThisApplication.AddLogMessage(LogLevel.Info,
					string.Format("{0} files now open with {1}", DrawingExtension, Application.ExecutablePath));
			}
			catch (Exception ex)
			{
				ThisApplication.AddLogMessage(LogLevel.Error,
					string.Format("Could not register the {0} file type: {1}", DrawingExtension, ex.Message));
			}
		}

		/// <summary>
		/// Lets every user write to the system data folder (switch -p).
		/// </summary>
		public static void SetSystemPathPermissions()
		{
			string folder = ElroBexConfig.SettingsFolder;
			try
			{
				Directory.CreateDirectory(folder);
				DirectorySecurity security = Directory.GetAccessControl(folder);
				security.AddAccessRule(new FileSystemAccessRule(
					new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
					FileSystemRights.FullControl,
					InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
					PropagationFlags.None,
					AccessControlType.Allow));
				Directory.SetAccessControl(folder, security);
				ThisApplication.AddLogMessage(LogLevel.Info,
					string.Format("Every user may now write to {0}", folder));
			}
			catch (Exception ex)
			{
				ThisApplication.AddLogMessage(LogLevel.Error,
					string.Format("Could not set the permissions of {0}: {1}", folder, ex.Message));
			}
		}

		/// <summary>
		/// True when a licence check has found a verified key.
		/// </summary>
		public static bool IsLicensed()
		{
			string key = null;
			return LicenseManager.TryGetLicenseKey(ref key);
		}

		/// <summary>
		/// True when the program folder is writable.
		/// </summary>
		public static bool HasProgramDirectoryAccess()
		{
			return _CanWrite(Application.StartupPath);
		}

		/// <summary>
		/// True when the system data folder is writable; it is created if missing.
		/// </summary>
		public static bool HasSystemDirectoryAccess()
		{
			try
			{
				Directory.CreateDirectory(ElroBexConfig.SettingsFolder);
			}
			catch (Exception)
			{
				return false;
			}
			return _CanWrite(ElroBexConfig.SettingsFolder);
		}

		/// <summary>
		/// Starts the program again with administrator rights, passing the argument on. Mono has
		/// no way to raise a program's rights: there the reason is logged instead, since a plain
		/// restart would only ask again.
		/// </summary>
		public static void RunAsAdmin(string arg)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				ThisApplication.AddLogMessage(LogLevel.Error,
					string.Format("ElroBex cannot restart itself as administrator here; start it as a user who may write to {0}",
						Application.StartupPath));
				return;
			}
			ProcessStartInfo info = new ProcessStartInfo(Application.ExecutablePath, arg);
			info.UseShellExecute = true;
			info.Verb = "runas";
			try
			{
				Process.Start(info);
			}
			catch (System.ComponentModel.Win32Exception ex)
			{
				// The user refused the elevation prompt.
				ThisApplication.AddLogMessage(LogLevel.Error, ex.Message);
			}
		}

		/// <summary>
		/// Writes and removes a scratch file in the folder.
		/// </summary>
		private static bool _CanWrite(string folder)
		{
			string probe = Path.Combine(folder, Path.GetRandomFileName());
			try
			{
				File.WriteAllText(probe, string.Empty);
				File.Delete(probe);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
