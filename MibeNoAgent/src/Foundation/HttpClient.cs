/*
 * Wraps a WebClient so downloads can recover from HTTP 401 challenges. Each download method calls
 * the WebClient in a loop. On a WebException it logs a warning and asks HandleWebException whether
 * to retry, and otherwise rethrows. Retries reuse the same WebClient, so credentials from a
 * CredentialsRequired handler take effect only through it.
 */
using System;
using System.Net;
using log4net;

namespace MibeNo.Foundation
{
    /// <summary>
    /// Implements FirstResponse.Foundation.IHttpClient using a WebClient,
    /// asking for credentials when the server requires authentication.
    /// </summary>
    public class HttpClient : IHttpClient
    {
        #region Properties

        public WebClient WebClient
        {
            get{ return webClient;}
            set{ webClient = value;}
        }
        #endregion

        private WebClient webClient;
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        #region Constructors

        public HttpClient(WebClient wc) 
        {
            webClient = wc;
        }

        #endregion

        #region Credentials
        public event EventHandler CredentialsRequired;

        /// <summary>
        /// True only for a 401 response whose handler sets CredentialsSupplied; other failures, or
        /// no HttpWebResponse at all, give false. The scheme is the first space-separated token of
        /// the header, e.g. "Digest realm=..." gives "Digest". The site passed is scheme, host and
        /// port.
        /// </summary>
        protected virtual bool HandleWebException(WebException wex)
        {
            HttpWebResponse webResponse = wex.Response as HttpWebResponse;
            // ParseChallenges
            if (webResponse == null) return false;
            if (webResponse.StatusCode != HttpStatusCode.Unauthorized) return false;
            string authString = webResponse.Headers["WWW-Authenticate"];
            string authenticationType = authString.Split(' ')[0];
            CredentialsRequiredEventArgs args = new CredentialsRequiredEventArgs(webResponse.ResponseUri.GetLeftPart(UriPartial.Authority), authenticationType);
            if (CredentialsRequired != null) CredentialsRequired(this, args);
            return args.CredentialsSupplied;
        }
        #endregion

        #region methods of WebClient that we are going to use
        public byte[] DownloadData(string address)
        {
            byte[] result;
            // Repeats until the call succeeds; every 401 answered with supplied credentials
            // triggers another attempt, with no retry limit.
            while(true)
            {
                try 
                {
                    result = webClient.DownloadData(address);
                    break;
                }
                catch(WebException wex)
                {
                    log.Warn(address, wex);
                    if (HandleWebException(wex)) continue;
                    // Rethrows keeping the original stack trace.
                    throw;
                }
            }
            return result;
        }

        public void DownloadFile(string address, string fileName)
        {
            while(true)
            {
                try 
                {
                    webClient.DownloadFile(address, fileName);
                    break;
                }
                catch(WebException wex)
                {
                    log.Warn(address, wex);
                    if (HandleWebException(wex)) continue;
                    throw;
                }
            }
        }
        #endregion
    }
}
