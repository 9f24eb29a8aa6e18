/*
 * Tracks a trial's launch count and its first-run and last-run times in a registry subkey, which
 * is located by matching an encrypted name. The constructor picks a writable root, then either
 * finds the trial subkey and reads or updates its values, or creates a new one. Every stored value
 * is DES-encrypted ASCII text. Callers read the results through the getters, check IsInvalid, and
 * call Dispose to close the held key.
 */
using Microsoft.Win32;
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace TrialRegistry
{
	internal class RegistryTrial : IDisposable
	{
		/// <summary>
		/// Encrypted trial name, compared byte by byte with each candidate subkey's default value
		/// to find the trial key.
		/// </summary>
		private byte[] encryptedName;

		/// <summary>
		/// Set when finding, reading or creating the key throws, or when the last run lies over six
		/// hours in the future; cleared only by ResetTrial.
		/// </summary>
		private bool invalid;

		private bool oncePerDay;

		private RegistryKey rootKey;

		private RegistryKey trialKey;

		/// <summary>
		/// These three subkey names depend on the root chosen in the constructor: the short
		/// constants for the classes root, the longer paths for the current user.
		/// </summary>
		private string countKeyName;

		private string firstRunKeyName;

		private string lastRunKeyName;

		private const string ClassesCountKeyName = "TypeLib";

		private const string ClassesFirstRunKeyName = "InprocServer32";

		private const string ClassesLastRunKeyName = "Control";

		private const string UserCountKeyName = "Software\\Microsoft\\WAB\\WAB4";

		private const string UserFirstRunKeyName = "Software\\Microsoft\\WAB\\WAB Sort State";

		private const string UserLastRunKeyName = "Software\\Microsoft\\WAB\\WAB4\\LastFind";

		/// <summary>
		/// Defaults describe a first run and stay in place if the constructor fails before reading
		/// or creating the key.
		/// </summary>
		private int launchCount = 1;

		private DateTime firstRunTime = DateTime.MinValue;

		private DateTime lastRunTime = DateTime.MinValue;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RegistryTrial(string name, bool oncePerDay)
		{
			this.oncePerDay = oncePerDay;
			this.encryptedName = this.Encrypt(name);
			RegistryKey registryKey;
			try
			{
				// Creating and then deleting a test subkey probes write access to the classes
				// root; any exception falls back to the current user hive.
				Registry.ClassesRoot.CreateSubKey(name);
				Registry.ClassesRoot.DeleteSubKey(name, false);
				this.rootKey = Registry.ClassesRoot;
				registryKey = this.rootKey.CreateSubKey("CLSID");
				this.countKeyName = ClassesCountKeyName;
				this.firstRunKeyName = ClassesFirstRunKeyName;
				this.lastRunKeyName = ClassesLastRunKeyName;
			}
			catch
			{
				this.rootKey = Registry.CurrentUser;
				registryKey = this.rootKey.CreateSubKey("Identities");
				if (registryKey == null)
				{
					registryKey = this.rootKey.OpenSubKey("Software\\Classes", true);
				}
				this.countKeyName = UserCountKeyName;
				this.firstRunKeyName = UserFirstRunKeyName;
				this.lastRunKeyName = UserLastRunKeyName;
			}
			try
			{
				this.trialKey = this.FindTrialKey(registryKey);
				// No matching subkey means a first run: one launch, both times set to now, and a
				// new key written.
				if (this.trialKey == null)
				{
					this.launchCount = 1;
					this.firstRunTime = DateTime.UtcNow;
					this.lastRunTime = DateTime.UtcNow;
					this.CreateTrialKey(registryKey);
				}
				else
				{
					this.ReadTrialKey();
				}
				registryKey.Close();
			}
			catch (Exception)
			{
				// Any exception while finding, reading or creating marks the trial invalid instead
				// of escaping the constructor.
				this.invalid = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RegistryTrial(string name) : this(name, false)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsOncePerDay()
		{
			return this.oncePerDay;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetOncePerDay(bool value)
		{
			this.oncePerDay = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetLaunchCount()
		{
			return this.launchCount;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateTime GetFirstRunTime()
		{
			return this.firstRunTime;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateTime GetLastRunTime()
		{
			return this.lastRunTime;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetDaysSinceFirstRun()
		{
			// Days counts whole elapsed days, so the first-run day is day 1; 30 hours after the
			// first run gives 1 + 1 = 2.
			return DateTime.UtcNow.Subtract(this.firstRunTime).Days + 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInvalid()
		{
			return this.invalid;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetTrial()
		{
			if (this.trialKey != null)
			{
				// Key Name starts with the hive name, so dropping everything up to the first
				// backslash leaves a path relative to rootKey for DeleteSubKeyTree.
				string name = this.trialKey.Name;
				int startIndex = name.IndexOf("\\") + 1;
				name = name.Substring(startIndex);
				this.trialKey.Close();
				this.trialKey = null;
				// A failed delete is ignored; the in-memory values are reset either way, and no
				// new key is written until a later construction.
				try
				{
					this.rootKey.DeleteSubKeyTree(name);
				}
				catch
				{
				}
			}
			this.launchCount = 1;
			this.firstRunTime = DateTime.UtcNow;
			this.lastRunTime = this.firstRunTime;
			this.invalid = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private RegistryKey FindTrialKey(RegistryKey parentKey)
		{
			// Subkeys that cannot be opened or read are skipped. The first one whose default value
			// equals encryptedName is returned still open, and every other one is closed.
			string[] subKeyNames = parentKey.GetSubKeyNames();
			foreach (string text in subKeyNames)
			{
				try
				{
					RegistryKey registryKey = parentKey.OpenSubKey(text);
					object value = registryKey.GetValue(null);
					if (value is byte[] && this.BytesEqual(value as byte[], this.encryptedName))
					{
						return registryKey;
					}
					registryKey.Close();
				}
				catch
				{
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateTrialKey(RegistryKey parentKey)
		{
			string value = Guid.NewGuid().ToString().ToUpper();
			// The first hex digit is forced to 0 and the result is wrapped in braces, giving the
			// braced GUID form of a CLSID key name.
			value = "0" + value.Substring(1);
			string name = string.Format("{{{0}}}", value);
			this.trialKey = parentKey.CreateSubKey(name);
			this.trialKey.SetValue(null, this.encryptedName);
			RegistryKey registryKey = this.trialKey.CreateSubKey(this.firstRunKeyName);
			registryKey.SetValue(null, this.EncryptDate(this.firstRunTime));
			registryKey.Close();
			RegistryKey registryKey2 = this.trialKey.CreateSubKey(this.countKeyName);
			registryKey2.SetValue(null, this.Encrypt(this.launchCount.ToString(CultureInfo.InvariantCulture)));
			registryKey2.Close();
			RegistryKey registryKey3 = this.trialKey.CreateSubKey(this.lastRunKeyName);
			registryKey3.SetValue(null, this.EncryptDate(this.lastRunTime));
			registryKey3.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReadTrialKey()
		{
			RegistryKey registryKey = this.trialKey.OpenSubKey(this.firstRunKeyName, true);
			this.firstRunTime = this.DecryptDate((byte[])registryKey.GetValue(null));
			RegistryKey registryKey2 = this.trialKey.OpenSubKey(this.lastRunKeyName, true);
			this.lastRunTime = this.DecryptDate((byte[])registryKey2.GetValue(null));
			double totalHours = DateTime.UtcNow.Subtract(this.lastRunTime).TotalHours;
			// Values update on every launch, or with oncePerDay only after more than 24 hours;
			// e.g. 10 hours later with oncePerDay leaves count and times unchanged.
			bool flag = !this.oncePerDay || totalHours > 24.0;
			// A last run more than six hours ahead of now marks the trial invalid and skips the
			// time update, but the count is still read and may still increment.
			if (totalHours < -6.0)
			{
				this.invalid = true;
			}
			else if (flag)
			{
				registryKey.SetValue(null, this.EncryptDate(this.firstRunTime));
				registryKey2.SetValue(null, this.EncryptDate(DateTime.UtcNow));
			}
			RegistryKey registryKey3 = this.trialKey.OpenSubKey(this.countKeyName, true);
			string value = this.Decrypt((byte[])registryKey3.GetValue(null));
			// int.Parse throws on a corrupted value, and the constructor's catch turns that into
			// invalid.
			this.launchCount = int.Parse(value, CultureInfo.InvariantCulture);
			if (flag)
			{
				this.launchCount++;
				registryKey3.SetValue(null, this.Encrypt(this.launchCount.ToString(CultureInfo.InvariantCulture)));
			}
			registryKey3.Close();
			registryKey2.Close();
			registryKey.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private byte[] Encrypt(string text)
		{
			var dESCryptoServiceProvider = new DESCryptoServiceProvider();
			dESCryptoServiceProvider.Key = RegistryTrial.DesKey;
			dESCryptoServiceProvider.IV = RegistryTrial.DesIV;
			byte[] bytes = Encoding.ASCII.GetBytes(text);
			return dESCryptoServiceProvider.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string Decrypt(byte[] data)
		{
			DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider();
			dESCryptoServiceProvider.Key = RegistryTrial.DesKey;
			dESCryptoServiceProvider.IV = RegistryTrial.DesIV;
			byte[] value = dESCryptoServiceProvider.CreateDecryptor().TransformFinalBlock(data, 0, data.Length);
			return Encoding.ASCII.GetString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private byte[] EncryptDate(DateTime date)
		{
			string str = "I" + date.ToString(CultureInfo.InvariantCulture);
			return this.Encrypt(str);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private DateTime DecryptDate(byte[] data)
		{
			string text = this.Decrypt(data);
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			// text[0] throws on an empty decrypted string, which the constructor then treats as
			// invalid.
			if (text[0] == 'I')
			{
				text = text.Substring(1);
				cultureInfo = CultureInfo.InvariantCulture;
			}
			return DateTime.Parse(text, cultureInfo);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool BytesEqual(byte[] first, byte[] second)
		{
			if (first == second)
			{
				return true;
			}
			if (first == null || second == null)
			{
				return false;
			}
			if (first.Length != second.Length)
			{
				return false;
			}
			for (int i = 0; i < first.Length; i++)
			{
				if (first[i] != second[i])
				{
					return false;
				}
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			if (this.trialKey != null)
			{
				this.trialKey.Close();
				this.trialKey = null;
			}
		}

		private static byte[] DesKey = new byte[] { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };

		private static byte[] DesIV = new byte[] { 0x10, 0x32, 0x54, 0x76, 0x98, 0xBA, 0xDC, 0xFE };
	}
}
