/*
 * Holds the controller's options: whether requests need digest authentication, and the HTTP server
 * settings that Start edits and hands to the server.
 */
using System.Reflection;
using log4net;
using MibeNo.Foundation.Net;

namespace MibeNo
{
	public class WebServerAuditControllerSettings
	{
		#region log

		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#endregion

	    /// <summary>
	    /// Defaults to true, so authentication is required until the -noauth switch clears it.
	    /// </summary>
	    private bool requireDigestAuthentication = true;
	    private HttpServerSettings httpServerSettings = new HttpServerSettings();

        public bool RequireDigestAuthentication
        {
            get { return this.requireDigestAuthentication; }
            set { this.requireDigestAuthentication = value; }
        }
        
        public HttpServerSettings HttpServerSettings
        {
            get { return this.httpServerSettings; }
            set { this.httpServerSettings = value; }
        }     
	}
}
