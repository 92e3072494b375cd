using System;
using System.Text;
using System.Security.Principal;
using System.Collections.Specialized;
using log4net;
using MibeNo.Framework;

namespace MibeNo.Foundation
{
	/// <summary>
	/// Server side HTTP digest authentication.
	/// </summary>
	public class DigestAuthentication
	{
		/// <summary>Result of a DigestAuthentication.Authenticate method call.</summary>
        public enum AuthenticateResult
        {
            /// <summary>Passed digest authentication.</summary>
            Authenticated,
            /// <summary>Failed digest authentication.</summary>
            Unauthenticated,
            /// <summary>HTTP Authentication header missing.</summary>
            NoCredentials,
            /// <summary>HTTP Authentication header invalid.</summary>
            InvalidResponse,
            /// <summary>HTTP Digest Authentication nonce is expired</summary>
            ExpiredNonce,
            /// <summary>Rejected because no user was specified or the specified user does not exist.</summary>
            InvalidUser,
            /// <summary>Rejected because the specified realm does not match the server realm.</summary>
            InvalidRealm
        }

		private static ILog log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

		private IUserAuthenticator userAuthenticator;
		/// <summary>
		/// The default nonce manager can be replaced through NonceManager.
		/// </summary>
		private INonceManager nonceManager = new DigestNonceManager();

		/// <summary>Nonce manager used for authentication</summary>
		public INonceManager NonceManager		{			get { return nonceManager; } 			set { nonceManager = value; }		}

		/// <summary>User authenticator used for authentication</summary>
		public IUserAuthenticator UserAuthenticator		{			get { return userAuthenticator; }			set { userAuthenticator = value; }		}

		/// <summary>
		/// Authenticates an HTTP request based on the Authorization header of the specified headers.
		/// </summary>
		/// <param name="httpMethod">GET, PUT, POST, or DELETE</param>
		/// <param name="headers">request headers</param>
		/// <param name="username">specified username</param>
		/// <param name="principal">resultant principal object with specified username and roles</param>
		/// <returns>An AuthenticateResult indicating the success, failure or exact result of the authenticate call.</returns>
		public AuthenticateResult Authenticate(string httpMethod, NameValueCollection headers, out string username, out System.Security.Principal.IPrincipal principal)
		{
			username = null;
			principal = null;

			string authorization = headers["Authorization"];
			if (authorization == null || authorization.Length == 0) 
			{
				return AuthenticateResult.NoCredentials;
			}
			authorization = authorization.Trim();
			// The scheme must be at the very start of the header after trimming.
			if (authorization.IndexOf("Digest", 0) != 0) 
			{
				return AuthenticateResult.InvalidResponse;
			}
			// Skips "Digest" and the space after it, seven characters.
			authorization = authorization.Substring(7);

			ListDictionary requestAttributes = new ListDictionary();

			string[] splitValues = SplitOutsideQuotes(authorization);
			foreach(string keyValuePair1 in splitValues)
			{
				// Splitting on the first '=' only keeps '=' characters inside values, such as a
				// base64 nonce.
				string[] keyValuePair2 = keyValuePair1.Split(new char[] {'='}, 2);
				string key = keyValuePair2[0].Trim(new char[] { ' ', '\"' });
				// A pair without '=' makes this index throw; a duplicate key makes Add throw.
				string val = keyValuePair2[1].Trim(new char[] { ' ', '\"' });
				requestAttributes.Add(key, val);
			}

			// An absent username gives null here, and that null goes to UserExists.
			username = (string)requestAttributes["username"];

			if (!userAuthenticator.UserExists(username))
			{
				return AuthenticateResult.InvalidUser;
			}

			string serverResponse;
			string requestDigestValue;
			string clientResponse;

			// Generate the server's response based on the values in the request
			// Get the password for the username
			string hashedPassword = userAuthenticator.GetHashedPassword(username);
			// Get hashed uri
			string uriString = String.Format("{0}:{1}", httpMethod, (string)requestAttributes["uri"]);
			string hashedUri = Http.GetMD5HashBinHex(uriString);
			requestDigestValue = String.Empty;

			// With qop present, nonce count, client nonce and qop join the digest; without it the
			// older form without them is used.
			if (requestAttributes["qop"] != null)
			{
				requestDigestValue = string.Format("{0}:{1}:{2}:{3}:{4}:{5}",	hashedPassword,
					(string)requestAttributes["nonce"],
					(string)requestAttributes["nc"],
					(string)requestAttributes["cnonce"],
					(string)requestAttributes["qop"],
					hashedUri);
			}
			else
			{  // w3c specification without quality of protection
				requestDigestValue = String.Format("{0}:{1}:{2}",	hashedPassword,
					(string)requestAttributes["nonce"],
					hashedUri);
			}

			// Hash the generated server response
			serverResponse = Http.GetMD5HashBinHex(requestDigestValue);

			// If the client nonce is not valid respond with a nonce expired
			if (!nonceManager.IsValidNonce((string)requestAttributes["nonce"]))
			{
				return AuthenticateResult.ExpiredNonce;
			}

			clientResponse = (string)requestAttributes["response"];

			// If the client response and server's response match challenge is passed
			if (clientResponse == serverResponse)
			{
				principal = new GenericPrincipal(
					new GenericIdentity(username,userAuthenticator.AuthenticationType), 
					userAuthenticator.GetUserRoles(username)
					);

				return AuthenticateResult.Authenticated;
			}
			// Otherwise the authentication failed.
			return AuthenticateResult.Unauthenticated;
		}

		/// <summary>
		/// Adds a digest authentication challenge to the specified headers.
		/// </summary>
		/// <param name="headers">The HTTP headers corresponding to the response</param>
		/// <param name="isNonceStale">Pass true if the client specified an expired or invalid nonce.</param>
		/// <param name="opaque">If non-null, returned in challenge. Otherwise, a default of zeros is used.</param>
		public void Challenge(NameValueCollection headers, bool isNonceStale, string opaque)
		{
			//Get the authentication realm for this resource
			string realm = userAuthenticator.Realm;

			// Get the current nonce from the nonce manager.
			string nonce = nonceManager.GetCurrentNonce();

			// Sixteen zeros are sent when no opaque value is given.
			if (opaque==null) opaque = "0000000000000000";
			string algorithm = "MD5";
			string qop = "auth";

			StringBuilder buff = new StringBuilder("Digest");
			buff.AppendFormat(" realm=\"{0}\"", realm);
			buff.AppendFormat(", nonce=\"{0}\"", nonce);
			buff.AppendFormat(", opaque=\"{0}\"", opaque);
			buff.AppendFormat(", stale={0}", isNonceStale? "true" : "false");
			buff.AppendFormat(", algorithm={0}", algorithm);
			buff.AppendFormat(", qop=\"{0}\"", qop);

			// Any existing WWW-Authenticate value is replaced, not appended.
			headers["WWW-Authenticate"] = buff.ToString();
		}

		/// <summary>
		/// Splits the value on commas that are not inside double quotes.
		/// </summary>
		private static string[] SplitOutsideQuotes(string value)
		{
			System.Collections.ArrayList parts = new System.Collections.ArrayList();
			bool inQuotes = false;
			int start = 0;
			for (int i = 0; i < value.Length; i++)
			{
				if (value[i] == '\"')
				{
					inQuotes = !inQuotes;
				}
				else if (value[i] == ',' && !inQuotes)
				{
					parts.Add(value.Substring(start, i - start));
					start = i + 1;
				}
			}
			parts.Add(value.Substring(start));
			return (string[])parts.ToArray(typeof(string));
		}
	}
}
