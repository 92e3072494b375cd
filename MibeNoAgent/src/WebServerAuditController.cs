/*
 * Serves audit output over HTTP. Start applies command-line switches to Settings, links digest
 * authentication to UserManager, registers this object as the server's query resolver, and starts
 * a background server thread. Resolve takes raw request text, optionally checks digest
 * credentials, and answers each GET line through an auditor looked up by resource name. Settings
 * must be assigned before Start, and AuditorManager before requests arrive.
 */
using System;
using System.Net;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;
using System.Net.Sockets;
using System.Security.Principal;
using System.Threading;
using System.Web;
using log4net;
using MibeNo.Foundation;
using MibeNo.Foundation.Net;
using MibeNo.Framework;

namespace MibeNo
{
	public class WebServerAuditController : DisposableBase,
		MibeNo.Foundation.Net.IHttpQueryResolver, IAuditController
	{
		private IUserManager userManager;
		private WebServerAuditControllerSettings settings;

		public IUserManager UserManager
		{
			get { return userManager; }
			set { userManager = value; }
		}

		public WebServerAuditControllerSettings Settings
		{
			get { return this.settings; }
			set { this.settings = value; }
		}
		
		/// <summary>
		/// Raised on the server thread when HttpServer.Start throws anything other than a thread
		/// abort. When there are no subscribers, the exception is dropped.
		/// </summary>
		public event EventHandler Exception;

		public WebServerAuditController()
		{
			// The thread is only created here. Start starts it and disposal aborts it.
			this.wsThread = new Thread(new ThreadStart(this.RunProc));
		}

		private void RunProc()
		{
			try
			{
				this.HttpServer.Start();
			}
			catch (ThreadAbortException ex)
			{
				// An Abort from disposal lands here and is only logged. The runtime rethrows the
				// abort at the end of this catch, which ends the thread.
				log.Debug(ex);
			}
			catch (Exception ex)
			{
				if (Exception != null)
				{
					Exception(this, new ErrorEventArgs(ex));
				}
			}
		}

		public bool Start(Arguments arguments)
		{
			// -? prints usage and returns false without changing settings or starting the server.
			if (arguments["?"] != null)
			{
				Console.WriteLine(usage);
				return false;
			}

			if (arguments["bind"] != null)
			{
				string bindString = arguments["bind"];
				char[] sep = {':'};
				string[] ip_port = bindString.Split(sep);
				Settings.HttpServerSettings.BindIp = IPAddress.Parse(ip_port[0]);
				if (ip_port.Length > 1)
				{
					this.settings.HttpServerSettings.BindPort = Convert.ToInt32(ip_port[1]);
				}
				log.InfoFormat("Binding to {0}", bindString);
			}

			if (arguments["allow"] != null)
			{
				ArrayList maskList = new ArrayList();
				char[] sep = {','};
				string[] array = arguments["allow"].Split(sep);
				foreach (string mask in array)
				{
					maskList.Add(NetworkMask.Parse(mask));
				}
				Settings.HttpServerSettings.Allow =
					(NetworkMask[]) maskList.ToArray(typeof (NetworkMask));
			}
			if (arguments["noauth"] != null)
			{
				this.settings.RequireDigestAuthentication = false;
				log.Warn("Allowing unauthenticated HTTP connections (noauth switch specified)");

				// -allow is handled above, so an -allow in the same call suppresses this warning.
				if (this.Settings.HttpServerSettings.Allow == null)
				{
					log.Warn(
						"Allowing unauthenticated connections without an IP filter is not recommended.  Use -allow to specify a filter.");
				}
			}
			// This wiring runs on every Start that gets past -?, whether or not any switches were
			// given.
			this.digestAuth.UserAuthenticator = this.userManager;
			this.HttpServer.Settings = this.Settings.HttpServerSettings;
			this.HttpServer.HttpQueryResolver = this;

			// Because it is a background thread, the server thread does not keep the process
			// alive. A second Start throws, since a Thread can be started only once.
			this.WsThread.IsBackground = true;
			this.wsThread.Start();

			return true;
		}

		protected override void DisposeManaged()
		{
			try
			{
				try
				{
					// Raises ThreadAbortException in RunProc. If the abort itself fails, the error
					// is logged and base disposal still runs.
					this.wsThread.Abort();
				}
				catch (Exception ex)
				{
					log.Error("Disposing " + GetType().Name, ex);
				}
			}
			finally
			{
				base.DisposeManaged();
			}
		}
	
		private AutoResetEvent shutdown = new AutoResetEvent(false);
		private HttpServer httpServer = new HttpServer();

		public HttpServer HttpServer
		{
			get { return this.httpServer; }
		}

		private string usage =
			"Daemon Mode" + Environment.NewLine + Environment.NewLine +
"Commands:" + Environment.NewLine +
"-d -?" + Environment.NewLine +
"  This message" + Environment.NewLine +
"-d" + Environment.NewLine +
"  Run as a daemon." + Environment.NewLine +
Environment.NewLine +
"Switches:" + Environment.NewLine +
"-noauth" + Environment.NewLine +
"  Allow HTTP connections without authentication." + Environment.NewLine +
"-bind:[<ipaddress>[:<port>]]" + Environment.NewLine +
"  Bind only to specified IP address and port" + Environment.NewLine +
"-allow:<network/mask>,<network/mask>" + Environment.NewLine +
"  Allow connections only from network and masks" + Environment.NewLine +
"  in the comma-separated list specified." + Environment.NewLine +
Environment.NewLine +
"Example:" + Environment.NewLine +
"-d -noauth -allow:192.168.0.0/24" + Environment.NewLine +
"  Allow unauthenticated connections only from local subnet" + Environment.NewLine;

		public Thread WsThread
		{
			get { return this.wsThread; }
		}

		private Thread wsThread;
		private AuditorManager auditorManager;
		/// <summary>
		/// Shared by every SendAuditorOutput call. Each call rewrites its keys, for example
		/// clearing Content-Encoding, so one response's values do not carry into the next.
		/// </summary>
		private NameValueCollection responseHeaders = new NameValueCollection();
		private DigestAuthentication digestAuth = new DigestAuthentication();

		public AuditorManager AuditorManager
		{
			get { return auditorManager; }
			set { auditorManager = value; }
		}

		#region log

		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#endregion

		#region Methods

        /// <summary>
        /// dynamic group from regular expression
        /// </summary>
		private static readonly string protocolGroup = "proto";
        /// <summary>
        /// dynamic group from regular expression
        /// </summary>
		private static readonly string resourceGroup = "res";
        /// <summary>
        /// dynamic group from regular expression
        /// </summary>
		private static readonly string parametersGroup = "par";

		/// <summary>
		/// For "GET /sys.xml?a=1 HTTP/1.1" this yields res "/sys.xml", par "?a=1" and proto
		/// "HTTP/1.1". Because . matches \r, a CRLF line leaves \r on proto, which Resolve trims.
		/// </summary>
		private static readonly string httpGetRegex =
            @"GET (?<" + resourceGroup + ">[^\\? ]*)" +
            "((?<" + parametersGroup + @">\?.*)? (?<" + protocolGroup + ">.*))?";

		/// <summary>
		/// Names exclude '?', so the leading ? of par is skipped. A piece with no '=', such as
		/// "flag", never matches and is dropped.
		/// </summary>
		private static readonly string httpParametersRegex =
			@"(?<name>[^=&#\?]+)=(?<value>[^&#]*)";

		public static string UrlDecode(string value)
		{
			return HttpUtility.UrlDecode(value);
		}

		/// <summary>
		/// The string is split before each name and value is decoded. An encoded "&amp;" or "=" inside
		/// a value therefore stays part of that value. With duplicate names, the last value wins.
		/// </summary>
		public static NameValueCollection GetParameters(string parameters)
		{
			NameValueCollection result = new NameValueCollection();

			if (log.IsDebugEnabled) log.DebugFormat("Decoded URL Params '{0}' -> '{1}'", parameters, UrlDecode(parameters));

			for (Match match = Regex.Match(parameters, httpParametersRegex);
			     match.Success;
			     match = match.NextMatch())
			{
				// HttpUtility.UrlDecode also turns '+' into a space, so "q=a+b" stores q as "a b".
				result[UrlDecode(match.Groups["name"].Value)] = UrlDecode(match.Groups["value"].Value);
			}
			return result;
		}

		private string GetVirtualDirectory(string resource)
		{
			return PathUtils.GetFilenameWithoutCompleteExtension(resource);
		}

		/// <summary>
		/// Writes the auditor's status line, then the headers, then the body, in the order the
		/// response needs. Resolve ignores the returned 0.
		/// </summary>
		private int SendAuditorOutput(string resource, string parameters, Stream output)
		{
			log.Info(resource);

			NameValueCollection collection = GetParameters(parameters);

			string virDir = GetVirtualDirectory(resource);
			IAuditor auditor = (IAuditor) this.auditorManager.Auditors[virDir];

			// An unknown name throws here, before anything has been written to output.
			if (auditor == null)
			{
				throw new AuditorNotFoundException(virDir);
			}

            // send headers
			HttpServer.Send(output, auditor.GetResponse(resource, collection));

			string extension = Path.GetExtension(resource);
			// Compression follows the requested name alone: "/log.xml.gz" is sent gzip-encoded and
			// "/log.xml" is not.
			bool isCompressed = (extension.ToLower() == ".gz");

			// Set default headers
			responseHeaders["Content-Type"] = auditor.ContentType;
			responseHeaders["Pragma"] = "no-cache";
			responseHeaders["Content-Encoding"] = null;
			responseHeaders["cache-response-directive"] = "no-cache";

			if (isCompressed)
			{
				responseHeaders["Content-Encoding"] = "gzip";
			}

			HttpServer.SendHeaders(output, responseHeaders, true);

			Stream generatedOutput = output;
			if (isCompressed)
			{
				generatedOutput = Compression.GetCompressedOutputStream(output);
			}

			// output the data
			auditor.Audit(generatedOutput, collection);

			Compression.FinishCompressedStream(generatedOutput);

			return 0; // 200 OK
		}

		private bool Authenticate(string query, Stream output)
		{
			// The raw request is split into lines and then into header name/value pairs for the
			// digest check.
			StringCollection headers = CollectionUtils.Split(query, "\r\n");
			NameValueCollection c = CollectionUtils.GetNameValueCollection(headers, ":");

			IPrincipal user = null;

			string username = null;
			DigestAuthentication.AuthenticateResult authResult;

			authResult = digestAuth.Authenticate("GET", c, out username, out user);

			if (authResult == DigestAuthentication.AuthenticateResult
				.InvalidUser)
			{
				log.InfoFormat("Invalid user {0}", username);
			}

			if (authResult == DigestAuthentication.AuthenticateResult
				.NoCredentials)
			{
				log.Debug("Requesting digest authentication");
			}

			if (authResult !=
			    DigestAuthentication.AuthenticateResult.Authenticated)
			{
				log.Debug(authResult);
				// A local collection that hides the shared field, so challenge headers never reach
				// later auditor responses.
				NameValueCollection responseHeaders = new NameValueCollection();
				// An expired nonce is marked stale, so the client can retry with a new nonce
				// without asking the user again.
				bool stale =
					(authResult ==
					 DigestAuthentication.AuthenticateResult.ExpiredNonce);
				string opaque = "0000000000000000";

				digestAuth.Challenge(responseHeaders, stale, opaque);

				// Sends the 401 status and the challenge headers. Resolve then returns 401 without
				// parsing the request.
				HttpServer.Send(output, Http.HttpUnauthorizedResponse);

				HttpServer.SendHeaders(output, responseHeaders, true);
				return false;
			}
			return true;
		}

		public int Resolve(string query, Stream output)
		{
			if (settings.RequireDigestAuthentication)
			{
				if (!Authenticate(query, output))
				{
					return 401; // 401 Unauthorized
				}
			}

			Regex httpGetRegex = new Regex(WebServerAuditController.httpGetRegex,
			                               RegexOptions.Multiline);
			Match httpMatch = httpGetRegex.Match(query);

			// Each GET line found gets a full response on the same output. The method returns 0
			// whether none, one or several lines matched.
			for (Match match = httpMatch;
			     match.Success;
			     match = match.NextMatch())
			{
				string resource = match.Groups[resourceGroup].Value.Trim('\n', '\r');
				string parameters = match.Groups[parametersGroup].Value.Trim('\n', '\r');
				string protocol = match.Groups[protocolGroup].Value.Trim('\n', '\r');

				SendAuditorOutput(resource,
				                  parameters,
                                  output);
			}

			return 0; // 200 OK
		}
		#endregion
    }
}
