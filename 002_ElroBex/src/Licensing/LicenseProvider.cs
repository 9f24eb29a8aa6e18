using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Licensing
{
	/// <summary>
	/// Reads and installs licence keys, verifying each against the public key carried in the
	/// licence parameters; it holds no private key and signs nothing.
	/// A key is "text:signature", where signature is the Base64 RSA (SHA-1) signature of text
	/// made with the private key that belongs to the parameters' RSAKeyValue.
	/// </summary>
	internal class LicenseProvider
	{
		// The parameters of the last GetLicense; the key form installs against them.
		static string _parameters = null;

		public ProductLicense GetLicense(string parameters, string file)
		{
			_parameters = parameters;
			try
			{
				if (!File.Exists(file))
				{
					return null;
				}
				return Verify(parameters, File.ReadAllText(file).Trim());
			}
			catch
			{
				return null;
			}
		}

		public ProductLicense InstallLicense(string file, string key)
		{
			// Only a key that verifies is written; an error writing the file reaches the key form.
			ProductLicense license = Verify(_parameters, key.Trim());
			if (license != null)
			{
				File.WriteAllText(file, license.LicenseKey);
			}
			return license;
		}

		public ProductLicense InstallLicense(Type type, string key)
		{
			// A licence for a type lives beside its assembly, named after the type.
			string folder = Path.GetDirectoryName(type.Assembly.Location);
			return InstallLicense(Path.Combine(folder, type.FullName + ".lic"), key);
		}

		/// <summary>
		/// The licence for key if its signature verifies against the parameters' public key, else
		/// null (also when the parameters do not parse).
		/// </summary>
		static ProductLicense Verify(string parameters, string key)
		{
			try
			{
				int split = key.LastIndexOf(':');
				if (split <= 0)
				{
					return null;
				}
				string text = key.Substring(0, split);
				string signature = key.Substring(split + 1);
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(parameters);
				XmlNode keyValue = doc.SelectSingleNode("/LicenseParameters/RSAKeyValue");
				using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
				{
					rsa.PersistKeyInCsp = false;
					rsa.FromXmlString(keyValue.OuterXml);
					if (!rsa.VerifyData(Encoding.UTF8.GetBytes(text), "SHA1", Convert.FromBase64String(signature)))
					{
						return null;
					}
				}
				return new ProductLicense(key, 0, signature);
			}
			catch
			{
				return null;
			}
		}
	}
}
