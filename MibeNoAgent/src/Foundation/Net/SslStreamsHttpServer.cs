using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;

using MibeNo.Framework;

using log4net;

using Org.Mentalis.Security;
using Org.Mentalis.Security.Ssl;

namespace MibeNo.Foundation.Net
{
	/// <summary>
	/// Implementation of an HTTP server using SSL streams.
	/// </summary>
	public class SslStreamsHttpServer : DisposableBase, IHttpQueryResolver, IHttpServer
	{
		private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private static readonly string crlf           = "\r\n";
		private static readonly string serverHeader   = "Server: Mentalis.org SecureSocket class" + crlf; 
		private static readonly string contentHeader  = "Content-Type: text/html" + crlf;
		private static readonly string htmlContent    =
			"<html><head><title>HTTP Server Ready</title></head><body>" +
			"<p>HTTP Server Ready</p><pre>{0}</pre></body></html>";

		private CertificateManager certManager;
		private SecureTcpListener listener;
		private IHttpQueryResolver queryResolver;
		private HttpServerSettings settings;

		/// <summary>
		/// This event is raised when the server has started listening,
		/// before it begins servicing connections.
		/// </summary>
		public event EventHandler Started;

		/// <summary>
		/// Print a custom string to an output stream
		/// </summary>
		/// <param name="query">The query to use to figure out the output</param>
		/// <param name="output">The output stream the write to</param>
		/// <returns>The number of bytes written to the stream</returns>
		public int Resolve(string query, Stream output)
		{
			if(HttpQueryResolver == null)
			{
				byte[] buffer = Encoding.ASCII.GetBytes(GetFallbackResposne());
				
				output.Write(buffer, 0, buffer.Length);
				
				return buffer.Length;
			}
			
			return HttpQueryResolver.Resolve(query, output);
		}
		
		private string GetFallbackResposne()
		{
			StringBuilder sb = new StringBuilder();
			
			sb.Append(MibeNo.Framework.Http.HttpOkResponse);
			sb.Append(serverHeader);
			sb.Append(contentHeader);
			sb.Append(crlf);
			sb.AppendFormat(htmlContent, DateTime.UtcNow);
		
			return sb.ToString();
		}
		
		/// <summary>
		/// Get/set the resolver object
		/// </summary>
		public IHttpQueryResolver HttpQueryResolver
		{
			get {return queryResolver;}
			set {queryResolver = value;}
		}
		
		/// <summary>
		/// Get/Set the settings
		/// </summary>
		public HttpServerSettings Settings
		{
			get {return settings;}
			set {settings = value;}
		}
		
		/// <summary>
		/// Raises the Started event
		/// </summary>
		protected virtual void OnStarted()
		{
			if(Started != null)
			{
				Started(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Start the server
		/// </summary>
		public void Start()
		{
			if(null != settings.PublicCertPath && null != settings.PrivateCertPath)
			{
				certManager = new CertificateManager(settings.PublicCertPath, settings.PrivateCertPath);
			}
			
			SecurityOptions sslOptions = null;
			if(settings.RequireSsl)
			{
				sslOptions = new SecurityOptions(SecureProtocol.Tls1, certManager.PrivateCert, ConnectionEnd.Server);
			}
			else
			{
				sslOptions = new SecurityOptions(SecureProtocol.None);
			}
			
			listener = new SecureTcpListener(settings.BindIp, settings.BindPort, sslOptions);
			listener.Start();
			
			OnStarted();
			
			ServiceConnections();
		}
		
		/// <summary>
		/// Service a client connection, this can be overridden to implement
		/// handling of multiple simultaneous connections
		/// </summary>
		public virtual void ServiceConnection()
		{
			SecureTcpClient client = null;
			try
			{
				client = listener.AcceptTcpClient();
				SecureNetworkStream stream = client.GetStream();
				
				StreamReader reader = new StreamReader(stream);
				StringBuilder sb = new StringBuilder();
				string line = String.Empty;
				do
				{
					line = reader.ReadLine();
					sb.Append(line);
				} while(!String.IsNullOrEmpty(line));
				
				Resolve(sb.ToString(), stream);
			}
			finally
			{
				if(null != client)
				{
					client.Close();
				}
			}
		}
		
		/// <summary>
		/// Keep looping until it is forced to stop.
		/// </summary>
		public virtual void ServiceConnections()
		{
			try
			{
				while(true)
				{
					try
					{
						ServiceConnection();
					}
					catch(IOException e)
					{
						log.Warn("Error while servicing a client connection", e);
					}
				}
			}
			catch(Exception e)
			{
				log.Warn("Stopping due to error", e);
			}
		}
		
		/// <summary>
		/// Dispose the managed resources
		/// </summary>
		protected override void DisposeManaged()
		{
			try
			{
				if(null != listener)
				{
					listener.Stop();
					listener = null;
				}
			}
			finally
			{
				base.DisposeManaged();
			}
		}
	}
}
