namespace ElroBex
{
	using System;

	using Licensing;

	/// <summary>
	/// Set-up tasks that need administrator rights (the -e and -p switches), the checks the
	/// program makes at start for them, and the licence state the start-up reads.
	/// </summary>
	public static class ElroBexAdmin
	{
		/// <summary>
		/// Registers the drawing file type with the program (switch -e).
		/// </summary>
		public static void SetCBFileAssociation()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Lets every user write to the system data folder (switch -p).
		/// </summary>
		public static void SetSystemPathPermissions()
		{
			throw new NotImplementedException();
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
			throw new NotImplementedException();
		}

		/// <summary>
		/// True when the system data folder is writable.
		/// </summary>
		public static bool HasSystemDirectoryAccess()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Starts the program again with administrator rights, passing the argument on.
		/// </summary>
		public static void RunAsAdmin(string arg)
		{
			throw new NotImplementedException();
		}
	}
}
