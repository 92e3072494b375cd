using System;
using System.Text;
using System.Security.Cryptography;
using MibeNo;

namespace MibeNo.Foundation
{
	/// <summary>
	/// Stateless nonce manager for DigestAuthentication.
	/// </summary>
	public class DigestNonceManager : INonceManager
	{
		/// <summary>
		/// Gets or sets MaxNonceAge
		/// </summary>
		public TimeSpan MaxNonceAge
		{
			get{ return _maxNonceAge; }
			set{ _maxNonceAge = value; }
		}

		/// <summary>
		/// Validates a given nonce is not expired based on its nonce age.
		/// </summary>
		/// <param name="nonce"></param>
		/// <returns>TRUE if the given nonce is not expired</returns>
		public virtual bool IsValidNonce(string nonce)
		{
			DateTime nonceTime;

			// pad the string if necessary to make its size modulus 4 equal to 0
			int pad = nonce.Length % 4;
			if (pad > 0) pad = 4 - pad;
			string s = nonce.PadRight(nonce.Length + pad, '=');
 
			try
			{
				byte[] bytes = Convert.FromBase64String(s);
				string str = new ASCIIEncoding().GetString(bytes);
				// LastIndexOf is used because the MAC follows the last '|', while the time text
				// comes before it.
				int sep = str.LastIndexOf('|');
				if (sep < 0) return false;
				string timeString = str.Substring(0, sep);
				// The MAC is checked before the time is parsed, so a changed expiry time is
				// rejected.
				if (!MacEquals(str.Substring(sep + 1), ComputeNonceMac(timeString))) return false;
				nonceTime = DateTime.Parse(timeString);
			}
			catch(FormatException)
			{
				return false;
			}
			// The nonce holds its expiry time, not its creation time; it stays valid while that
			// time is still ahead.
			TimeSpan maxAge = (nonceTime - DateTime.Now);

			return maxAge > System.TimeSpan.Zero;
		}

		/// <summary>
		/// Generate a nonce based on the current time and MaxNonceAge
		/// </summary>
		/// <returns>Encoded nonce.</returns>
		public virtual string GetCurrentNonce()
		{
			// The expiry is written into the nonce itself, so no server-side state is kept.
			DateTime t = DateTime.Now + _maxNonceAge;
			string s = t.ToString("G");
			s = s + "|" + ComputeNonceMac(s);
			System.Text.Encoding enc = System.Text.Encoding.ASCII;
			Byte[] b = enc.GetBytes(s);
			string result = System.Convert.ToBase64String(b);
			return result.TrimEnd(new char[]{'='});
		}

		/// <summary>
		/// The default age is three minutes unless the setting overrides it.
		/// </summary>
		private TimeSpan _maxNonceAge = TimeSpan.Parse(Settings.GetSetting("DigestNonceManager.MaxNonceAge", TimeSpan.FromMinutes(3)));

		/// <summary>
		/// The key is new on every process start, so nonces issued before a restart fail
		/// validation.
		/// </summary>
		private static readonly byte[] _nonceKey = CreateNonceKey();

		private static byte[] CreateNonceKey()
		{
			byte[] key = new byte[32];
			new RNGCryptoServiceProvider().GetBytes(key);
			return key;
		}

		private static string ComputeNonceMac(string value)
		{
			using (HMACSHA256 hmac = new HMACSHA256(_nonceKey))
			{
				byte[] hash = hmac.ComputeHash(Encoding.ASCII.GetBytes(value));
				return BitConverter.ToString(hash).Replace("-", "");
			}
		}

		private static bool MacEquals(string a, string b)
		{
			if (a.Length != b.Length) return false;
			int diff = 0;
			// Every character is compared, so the time taken does not depend on where the first
			// difference is.
			for (int i = 0; i < a.Length; i++) diff |= a[i] ^ b[i];
			return diff == 0;
		}
	}
}
