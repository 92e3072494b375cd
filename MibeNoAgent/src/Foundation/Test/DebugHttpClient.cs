/*
 * Satisfies IHttpClient without network access: each request is only logged at Info level, and
 * nothing is fetched or written to disk.
 */
using System;
using log4net;

namespace MibeNo.Foundation.Test
{
    /// <summary>
    /// Implements FirstResponse.Foundation.IHttpClient by logging each request
    /// without downloading anything.
    /// </summary>
    public class DebugHttpClient : IHttpClient
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        #region Constructors

        public DebugHttpClient() 
        {
            log.InfoFormat("Using {0}", GetType().FullName);
        }

        #endregion

        #region Credentials
        /// <summary>
        /// Never raised here, so callers never receive a credentials prompt.
        /// </summary>
        public event EventHandler CredentialsRequired;
        #endregion

        #region methods of WebClient that we are going to use
        public byte[] DownloadData(string address)
        {
            log.InfoFormat("\nGet: {0}", address);
            // Returns an empty array rather than null, so callers can still read Length.
            byte[] result = new byte[0];
            return result;
        }

        public void DownloadFile(string address, string fileName)
        {
            log.InfoFormat("{0}Get: {1}{0} to: {2}",Environment.NewLine, address, fileName);
        }
        #endregion
    }
}
