/*
 * Holds the settings for the web server audit controller: whether digest authentication is
 * required, which is on by default, and the HTTP server settings, which start as a fresh
 * HttpServerSettings instance rather than null.
 */
using MibeNo.Foundation.Net;

namespace MibeNo
{
    /// <summary>
    /// Settings for the WebServerAuditController
    /// </summary>
    public class WebServerAuditControllerSettings
    {
        #region Fields

        private bool requireDigestAuthentication = true;
        private HttpServerSettings httpServerSettings = new HttpServerSettings();

        #endregion
        #region Properties

        public bool RequireDigestAuthentication 
        {
            get { return requireDigestAuthentication; }
            set { requireDigestAuthentication = value; }
        }

        public HttpServerSettings HttpServerSettings 
        {
            get { return httpServerSettings; }
            set { httpServerSettings = value; }
        }

        #endregion
    }
}
