/*
 * Holds a license key, product id and licensee name as a ComponentModel License whose Dispose does
 * nothing. It also offers a static helper that turns any string into a decimal hash from 0 to 999.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Licensing
{
	internal class GeneratedLicense : License
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GeneratedLicense(string key, int productId, string licensee)
		{
			this.licenseKey = key;
			this.productId = productId;
			this.licensee = licensee;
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
		[SpecialName]
		public string GetLicensee()
		{
			return this.licensee;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public int GetProductId()
		{
			return this.productId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Dispose()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ComputeShortHash(string text)
		{
			// A null text counts as hash 0, so it yields "0".
			int hash = (text == null) ? 0 : ComputeHash(text);
			// The remainder keeps the sign of hash, so Abs is needed; -1234 gives -234 and then
			// "234".
			hash = Math.Abs(hash % 1000);
			return hash.ToString(CultureInfo.InvariantCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int ComputeHash(string text)
		{
			int hash = 5381;
			for (int i = 0; i < text.Length; i++)
			{
				// Shift-and-add multiplies by 33 before the character is XORed in, and the int
				// wraps on overflow unless checking is on.
				hash = ((hash << 5) + hash) ^ text[i];
			}
			return hash;
		}

		private string licenseKey;

		private int productId;

		private string licensee;
	}
}
