/*
 * Keeps a per-product launch count and first and last launch times in the registry, each stored
 * DES-encrypted as the default value of a child key. The constructor checks whether it can create
 * and delete a key under ClassesRoot, and otherwise switches to CurrentUser with its own key
 * names. It then looks for a subkey whose default value equals the encrypted product ID, writes a
 * new counter key if none exists, or lets UpdateCounter read it and possibly raise the count. Any
 * exception during lookup or update only sets _clockTampered, and the counter key stays open until
 * Dispose or Reset.
 */
using System;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Globalization;
using System.Text;

namespace Licensing
{

    class UsageCounter : IDisposable
    {

        private byte[] _productIdData;
        private int _launchCount = 1;
        private bool _countOncePerDay;
        private DateTime _firstLaunch = DateTime.MinValue;
        private DateTime _lastLaunch = DateTime.MinValue;
        private bool _clockTampered;
        private RegistryKey _rootKey;
        private RegistryKey _counterKey;
        private String _countKeyName;
        private String _firstLaunchKeyName;
        private String _lastLaunchKeyName;

        /// <summary>
        /// Fixed key and IV are shared by Encrypt and Decrypt, so the same text always encrypts to
        /// the same bytes, which FindCounterKey relies on to recognise the product's key by byte
        /// comparison.
        /// </summary>
        private static byte[] _cipherKey = new Byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
        private static byte[] _cipherIV = new Byte[] { 8, 7, 6, 5, 4, 3, 2, 1 };

        /// <summary>
        /// Constructs an instance of the usage count object. If this is a new instance then the
        /// usage count is set to 1 (this initial count gets written to the registry once data is
        /// saved).
        /// </summary>
        public UsageCounter(String productID, bool countUsageOncePerDay)
        {
            _countOncePerDay = countUsageOncePerDay;
            _productIdData = Encrypt(productID);
            RegistryKey a;
            try
            {
                // Creating and then deleting a key named after the product ID tests write access
                // to ClassesRoot; if either call throws, the catch branch uses CurrentUser and a
                // different set of names.
                Registry.ClassesRoot.CreateSubKey(productID);
                Registry.ClassesRoot.DeleteSubKey(productID, false);
                _rootKey = Registry.ClassesRoot;
                a = _rootKey.OpenSubKey(KeyDecoder.dd("QwBMAFMASQBEAA=="), true);
                _countKeyName = KeyDecoder.dd("VAB5AHAAZQBMAGkAYgA=");
                _firstLaunchKeyName = KeyDecoder.dd("SQBuAHAAcgBvAGMAUwBlAHIAdgBlAHIAMwAyAA==");
                _lastLaunchKeyName = KeyDecoder.dd("QwBvAG4AdAByAG8AbAA=");
            }
            catch
            {
                _rootKey = Registry.CurrentUser;
                a = _rootKey.OpenSubKey("", true);
                _countKeyName = KeyDecoder.dd("UwBvAGYAdAB3AGEAcgBlAFwATQBpAGMAcgBvAHMAbwBmAHQAXABXAEEAQgBcAFcAQQBCADQA");
                _firstLaunchKeyName = KeyDecoder.dd("UwBvAGYAdAB3AGEAcgBlAFwATQBpAGMAcgBvAHMAbwBmAHQAXABXAEEAQgBcAFcAQQBCACAAUwBvAHIAdAAgAFMAdABhAHQAZQA=");
                _lastLaunchKeyName = KeyDecoder.dd("UwBvAGYAdAB3AGEAcgBlAFwATQBpAGMAcgBvAHMAbwBmAHQAXABXAEEAQgBcAFcAQQBCADQAXABMAGEAcwB0AEYAaQBuAGQA");
            }
            try
            {
                // If the parent could not be opened, a is null and the lookup throws, landing in
                // the catch below like any read, decrypt or parse failure.
                _counterKey = FindCounterKey(a);
                if (_counterKey == null)
                {
                    _launchCount = 1;
                    _firstLaunch = DateTime.UtcNow;
                    _lastLaunch = DateTime.UtcNow;
                    CreateCounterKey(a);
                }
                else
                {
                    UpdateCounter();
                }
                a.Close();
            }
            catch
            {
                _clockTampered = true;
            }
        }

        /// <summary>
        /// Constructs an instance of the usage count object. If this is a new instance then the
        /// usage count is set to 1 (this initial count gets written to the registry once data is
        /// saved).
        /// </summary>
        public UsageCounter(String productID) : this(productID, false)
        {
        }

        public bool IsCountOncePerDay() { return _countOncePerDay; }
        /// <summary>
        /// The constructor is the only caller of UpdateCounter here, so changing this afterwards
        /// does not alter the count already taken.
        /// </summary>
        public void SetCountOncePerDay(bool value) { _countOncePerDay = value; }

        public int GetLaunchCount() { return _launchCount; }

        public DateTime GetFirstLaunchTime() { return _firstLaunch; }

        public DateTime GetLastLaunchTime() { return _lastLaunch; }

        public int GetDaysSinceFirstLaunch()
        {
            DateTime now = DateTime.UtcNow;
            // Adding 1 makes the first day count as day 1: a first launch 36 hours ago gives Days
            // 1 and returns 2. If construction failed before any date was read, _firstLaunch is
            // still DateTime.MinValue and the result is very large.
            return now.Subtract(_firstLaunch).Days + 1;
        }

        public bool IsClockTampered() { return _clockTampered; }

        /// <summary>
        /// Deletes all traces of this product activation from the users registery. Can be used
        /// to test an application in trial mode.
        /// </summary>
        public void Reset()
        {

            if (_counterKey != null)
            {

                String aa = _counterKey.Name;
                // Name is the full path beginning with the hive name; the text after the first
                // match of the marker string goes to DeleteSubKeyTree on _rootKey, and with no
                // match IndexOf gives -1 so the whole name is used.
                int index = aa.IndexOf(KeyDecoder.dd("XAA=")) + 1;
                aa = aa.Substring(index);

                // The handle is closed and cleared before deletion so Dispose will not close it
                // again; a failed delete is ignored and the in-memory values below are reset
                // either way.
                _counterKey.Close();
                _counterKey = null;

                try
                {
                    _rootKey.DeleteSubKeyTree(aa);
                }
                catch 
                { 
                }
            }
            _launchCount = 1;
            _firstLaunch = DateTime.UtcNow;
            _lastLaunch = _firstLaunch;
            _clockTampered = false;

        }


        /// <summary>
        /// Opens each subkey read-only and returns the first whose default value is a byte array
        /// equal to the encrypted product ID; subkeys that cannot be opened or read are skipped,
        /// and null means no match.
        /// </summary>
        private RegistryKey FindCounterKey(RegistryKey a)
        {
            String[] subKeyNames = a.GetSubKeyNames();
            foreach (String subKey in subKeyNames)
            {
                try
                {
                    RegistryKey guidKey = a.OpenSubKey(subKey);
                    Object data = guidKey.GetValue((string)null);
                    if (data is byte[] && BytesEqual((byte[])data, _productIdData))
                    {
                        return guidKey;
                    }
                    guidKey.Close();
                }
                catch
                {
                }
            }
            return null;
        }

        private void CreateCounterKey(RegistryKey a)
        {
            // The key name comes from a fresh uppercase GUID whose first character is replaced by
            // the string KeyDecoder.dd returns, then placed into a second KeyDecoder.dd result
            // used as the format template.
            String guid = Guid.NewGuid().ToString().ToUpper();
            guid = KeyDecoder.dd("MAA=") + guid.Substring(1);
            String ss = String.Format(KeyDecoder.dd("ewB7AHsAMAB9AH0AfQA="), guid);
            // Register the guid
            _counterKey = a.CreateSubKey(ss);
            // The encrypted product ID in the default value is what FindCounterKey matches on
            // later launches; each of the three child keys holds one encrypted value as its
            // default value.
            _counterKey.SetValue((string)null, _productIdData);
            RegistryKey iss = _counterKey.CreateSubKey(_firstLaunchKeyName);
            iss.SetValue((string)null, EncryptDate(_firstLaunch));
            iss.Close();
            RegistryKey _use = _counterKey.CreateSubKey(_countKeyName);
            _use.SetValue((string)null, Encrypt(_launchCount.ToString(CultureInfo.InvariantCulture)));
            _use.Close();
            RegistryKey last = _counterKey.CreateSubKey(_lastLaunchKeyName);
            last.SetValue((string)null, EncryptDate(_lastLaunch));
            last.Close();
        }

        private void UpdateCounter()
        {
            RegistryKey iss = _counterKey.OpenSubKey(_firstLaunchKeyName, true);
            _firstLaunch = DecryptDate((byte[])iss.GetValue((string)null));
            RegistryKey last = _counterKey.OpenSubKey(_lastLaunchKeyName, true);
            _lastLaunch = DecryptDate((byte[])last.GetValue((string)null));
            // Despite its name, days holds hours since the stored last launch. When counting once
            // per day, 30 hours counts a launch and 10 hours does not; otherwise every
            // construction counts.
            double days = DateTime.UtcNow.Subtract(_lastLaunch).TotalHours;
            Boolean countUse = !_countOncePerDay || days > 24.0;
            // A current time more than 6 hours earlier than the stored last launch sets
            // _clockTampered and skips the date writes, but the count below still rises whenever
            // countUse is true.
            if (days < -6.0)
            {
                _clockTampered = true;
            }
            else if (countUse)
            {
                iss.SetValue((string)null, EncryptDate(_firstLaunch));
                last.SetValue((string)null, EncryptDate(DateTime.UtcNow));
            }
            RegistryKey _use = _counterKey.OpenSubKey(_countKeyName, true);
            String cu = Decrypt((byte[])_use.GetValue((string)null));
            // Text that does not parse as an integer throws FormatException, which the constructor
            // turns into _clockTampered.
            _launchCount = Int32.Parse(cu, CultureInfo.InvariantCulture);
            if (countUse)
            {
                _launchCount++;
                _use.SetValue((string)null, Encrypt(_launchCount.ToString(CultureInfo.InvariantCulture)));
            }
            _use.Close();
            last.Close();
            iss.Close();
        }

        private byte[] Encrypt(String value)
        {
            // Uses the provider's default mode and padding with the fixed key and IV. Characters
            // outside ASCII become '?' first, so IDs differing only in such characters give
            // identical bytes.
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            cryptoProvider.Key = _cipherKey;
            cryptoProvider.IV = _cipherIV;
            byte[] valueData = ASCIIEncoding.ASCII.GetBytes(value);
            return cryptoProvider.CreateEncryptor().TransformFinalBlock(valueData, 0, valueData.Length);
        }

        private String Decrypt(byte[] value)
        {
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            cryptoProvider.Key = _cipherKey;
            cryptoProvider.IV = _cipherIV;
            // Corrupt data or padding makes TransformFinalBlock throw, and a null value throws
            // before that; both reach the constructor's catch.
            byte[] valueData = cryptoProvider.CreateDecryptor().TransformFinalBlock(value, 0, value.Length);
            return ASCIIEncoding.ASCII.GetString(valueData);
        }

        private byte[] EncryptDate(DateTime dateTime)
        {

            // The string KeyDecoder.dd returns goes before the invariant-culture date text, which
            // keeps whole seconds only, so fractions of a second are lost on the round trip.
            string FormattedDate = KeyDecoder.dd("SQA=") + dateTime.ToString(CultureInfo.InvariantCulture);
            return Encrypt(FormattedDate);
        }

        private DateTime DecryptDate(byte[] value)
        {
            String Data = Decrypt(value);
            CultureInfo CurrentCulture = CultureInfo.CurrentCulture;
            // Only a leading 'I' switches parsing to the invariant culture; other text is parsed
            // with the current culture, and an empty string throws on Data[0].
            if (Data[0] == 'I')
            {
                Data = Data.Substring(1);
                CurrentCulture = CultureInfo.InvariantCulture;
            }
            return DateTime.Parse(Data, CurrentCulture);
        }

        /// <summary>
        /// Compares the contents of two byte arrays.
        /// </summary>
        /// <param name="left">The first array.</param>
        /// <param name="right">The second array.</param>
        /// <returns>True if the arrays are logically equal.</returns>
        private bool BytesEqual(byte[] left, byte[] right)
        {
            // The same reference, including two nulls, is equal; a single null or a length
            // difference is not; otherwise every byte must match.
            if (left == right)
            {
                return true;
            }

            if (left == null || right == null)
            {
                return false;
            }

            if (left.Length != right.Length)
            {
                return false;
            }

            for (int i = 0; i < left.Length; i++)
            {
                if (left[i] != right[i])
                {
                    return false;
                }
            }

            return true;
        }

        public void Dispose()
        {
            // Clearing the field makes a second Dispose, or Dispose after Reset, do nothing.
            if (_counterKey != null)
            {
                _counterKey.Close();
                _counterKey = null;
            }
        }
    }

}
