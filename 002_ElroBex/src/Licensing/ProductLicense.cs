/*
 * A License that holds a key, an integer and a string passed at construction and exposes them
 * through getters. Dispose does nothing. ComputeKeyHash turns a string into a decimal code between
 * 0 and 999 using a shift-add-xor hash.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Licensing 
{
    internal class ProductLicense : License
    {
        private string licenseKey;

        private int version;

        private string checksum;

        [MethodImpl(MethodImplOptions.NoInlining)]

        public ProductLicense(string licenseKey, int daysvalid, string validlicencekey)
        {
            // Define el objeto de licencia.
            this.licenseKey = licenseKey;
            // The daysvalid argument is stored as version and returned by GetVersion.
            this.version = daysvalid;
            this.checksum = validlicencekey;
        }

        public override string LicenseKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.licenseKey;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetChecksum()
        {
            return this.checksum;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetVersion()
        {
            return this.version;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ComputeKeyHash(string key)
        {
            // A null key hashes to 0, giving "0".
            int num = (key == null) ? 0 : ProductLicense.ComputeHash(key);
            // The remainder lies in -999..999, and Abs maps it to 0..999; e.g. "A" hashes to
            // 177636, giving "636".
            num = Math.Abs(num % 1000);
            return num.ToString(CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int ComputeHash(string text)
        {
            int num = 5381;
            foreach (char c in text)
            {
                // Each step is num * 33 XOR the character code, e.g. 5381 * 33 = 177573, and XOR
                // 65 gives 177636.
                num = (((num << 5) + num) ^ (int)c);
            }
            return num;

        }
    }
}
