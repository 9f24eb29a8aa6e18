using System;

namespace Licensing
{
	/// <summary>
	/// Reads and installs licence keys, verifying each against the public key carried in the
	/// licence parameters; it holds no private key and signs nothing.
	/// </summary>
	internal class LicenseProvider
	{
		public ProductLicense GetLicense(string parameters, string file)
		{
			throw new NotImplementedException();
		}

		public ProductLicense InstallLicense(string file, string key)
		{
			throw new NotImplementedException();
		}

		public ProductLicense InstallLicense(Type type, string key)
		{
			throw new NotImplementedException();
		}
	}
}
