using System.Security.Cryptography;
using System.Text;

namespace MibeNo.Framework
{
	/// <summary>
	/// Summary description for Http.
	/// </summary>
	public class Http
	{
		public Http()
		{
		}

		//Centralized status codes
		public static readonly string HttpProtocol="HTTP/1.1";
		/// <summary>
		/// Each status line ends with CRLF, so the caller adds headers and the blank line that ends
		/// the header block.
		/// </summary>
		public static readonly string HttpOkResponse= HttpProtocol+" 200 OK\r\n";
		public static readonly string HttpUnauthorizedResponse=HttpProtocol+" 401 Unauthorized\r\n";
		public const int HttpUnauthorizedStatus = 401;
		public static readonly string HttpForbiddenResponse=HttpProtocol+" 403 Forbidden\r\n";
		public static readonly string HttpNotFoundResponse=HttpProtocol+" 404 Not Found\r\n";

		public static string GetMD5HashBinHex(string val)
		{
			return GetMD5HashBinHex(val,16);
		}

		/// <summary>
		/// maxBytes above 16 goes past the end of the digest and throws; 8 gives 16 hex characters.
		/// </summary>
		public static string GetMD5HashBinHex(string val, int maxBytes)
		{
			//This method digests a string value into an md5 hash. (Message Digesting)
			//It then take the first 'maxBytes' bytes of the md5 hash and returns them as a string
			//in HEX format... Pass 16 for all bytes of the digest... sometimes we only want to
			//stick the fist 8 in (half baked md5 digest)

            MD5 md5 = new MD5CryptoServiceProvider();
            // ASCII encoding turns every non-ASCII character into '?', so different Unicode
            // strings can give the same digest.
            byte[] hashbytes = md5.ComputeHash(Encoding.ASCII.GetBytes(val));
			string HexBytes=string.Empty;
			for(int i=0;i<maxBytes;i++)
			{
				// Lowercase and two digits per byte, so a byte of 0x0f gives "0f".
				HexBytes+=string.Format("{0:x02}",hashbytes[i]);
			}
			return HexBytes;
		}
	}
}
