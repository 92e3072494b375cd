using System.IO;
using System.Security.Cryptography;
using MibeNo.Framework;

namespace MibeNo.Foundation
{
	/// <summary>
	/// Hashes of files.
	/// </summary>
	public sealed class HashUtils
	{
		/// <summary>
		/// The hash of the file by the named algorithm ("md5", "sha1"); null for a name that no
		/// algorithm has.
		/// </summary>
		public static HashInfo Hash(string path, string hashProvider)
		{
			using (HashAlgorithm algorithm = HashAlgorithm.Create(hashProvider))
			{
				if (algorithm == null)
				{
					return null;
				}
				HashInfo info = new HashInfo();
				info.HashProvider = hashProvider;
				using (Stream input = File.OpenRead(path))
				{
					info.Hash = algorithm.ComputeHash(input);
				}
				return info;
			}
		}

		/// <summary>
		/// Writes the hash as "provider: hex" into the file.
		/// </summary>
		public static void WriteHashInfoFile(string path, HashInfo hash)
		{
			File.WriteAllText(path, hash.ToString());
		}
	}
}
