using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using MibeNo;
using Org.Mentalis.Security;
using Org.Mentalis.Security.Certificates;
using Org.Mentalis.Security.Ssl;
using log4net;

namespace MibeNo.Foundation.Net
{
	/// <summary>
	/// <see cref="SecureHttpServer"/> is a simple Http/Https server that uses Mentalis.Security to verify remote identity.
	/// </summary>
	public class SecureHttpServer : HttpServer, IAsyncCredentialsUser
	{
        readonly static ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Read once when the type is initialized; a value that is not a boolean makes the type
		/// fail to initialize.
		/// </summary>
		readonly static bool LogHTTP = bool.Parse(MibeNo.Settings.GetSetting("SecureHttpServer.LogHTTP", false));
        readonly static string[] serverAuthenticationUsage = new string[] { "1.3.6.1.5.5.7.3.1" };

		CertificateManager certificateManager		= null;
		/// <summary>
		/// Gets the certificate manager.
		/// </summary>
		/// <value>The certificate manager.</value>
		public CertificateManager CertificateManager
		{
			get
			{
				return certificateManager;
			}
		}

		private void CertManager_CredentialRequested(object sender, EventArgs e)
        {
            // Subscribe to CredentialRequested before Start, or a credential request from the
            // manager throws here.
            if (credentialRequested == null)
            {
                throw new ArgumentNullException("CredentialRequested event was not handled");
            }
            credentialRequested(sender, e);
        }

		/// <summary>
		/// Handles the calling of all the relavent initialization methods fo the server.
		/// </summary>
		public override void Start ()
		{
			certificateManager = new CertificateManager (Settings.PublicCertPath, Settings.PrivateCertPath);
			// The handler is attached before RefreshData so a credential request raised during the
			// refresh is forwarded.
			certificateManager.CredentialRequested += new EventHandler(CertManager_CredentialRequested);			
			certificateManager.RefreshData(true);

			RunServer (new IPEndPoint (Settings.BindIp, Settings.BindPort));
		}

		/// <summary>
		/// Returns the server <see cref="Org.Mentalis.Security.Certificates.Certificate"/> that <see cref="SecureHttpServer"/> instances will present 
		/// when acting as server nodes on a network.
		/// </summary>
		/// <param name="throwOnError">if set to <c>true</c> [throw on error].</param>
		/// <returns></returns>
		protected virtual Org.Mentalis.Security.Certificates.Certificate GetCertificate(bool throwOnError)
		{
			// throwOnError is ignored here and null comes back when the manager has no private
			// certificate; RunServer checks for that.
			return certificateManager.PrivateCert;
		}

		/// <summary>
		/// Handles provisioning of an encrytpted data stream.
		/// </summary>
		/// <param name="listenSocket">The listening socket.</param>
		/// <returns></returns>
		protected override Stream GetWritableStream(IListenSocket listenSocket)
		{
			// RunServer always stores a SecureSocket, even without SSL, so this cast holds for its
			// sockets.
			SecureNetworkStream secureNetworkStream = new SecureNetworkStream ((SecureSocket)listenSocket.InternalSocket, true);

			return secureNetworkStream;
		}
		
		/// <summary>
		/// Verifies the remote certificate of a connection.
		/// </summary>
		/// <param name="socket">The socket vertifying the connection.</param>
		/// <param name="remote">The certificate being vertified.</param>
		/// <param name="chain">The chain of certificates.</param>
		/// <param name="e">The context in which all this occured.</param>
		/// <remarks>
		/// This uses <see cref="CertificateManager"/> VerifyPublicCert to verify the connection.
		/// </remarks>
		private void ServerCertVerify(SecureSocket socket, Org.Mentalis.Security.Certificates.Certificate remote, CertificateChain chain, VerifyEventArgs e)
		{
			// A missing certificate is only logged; VerifyPublicCert or the unchecked branch
			// decides validity.
			if (remote == null)
			{
				log.Warn ("No remote certificate supplied.");
			}
			else
			{
				log.InfoFormat ("Remote Cert: {0}", CertificateManager.DescribeCertificate (remote));
			}

			if (this.Settings.CheckCertificates)
			{
				e.Valid = this.certificateManager.VerifyPublicCert (remote) == CertificateManager.VerifyResult.OK;
			}
			else
			{
				// With checking off every peer is accepted, with or without a certificate.
				e.Valid = true;
			}
		}

		/// <summary>
		/// Gathers a query from the client.
		/// </summary>
		/// <param name="acceptedSocket">The accepted <see cref="Socket"/>.</param>
		/// <param name="receivedByteCount">The received byte count.</param>
		/// <param name="buffer">The buffer.</param>
		/// <returns></returns>
		protected override string ReceiveQuery(IListenSocket acceptedSocket, out int receivedByteCount, byte[] buffer)
		{
			try
			{
				return base.ReceiveQuery (acceptedSocket, out receivedByteCount, buffer);
			}
			catch (Org.Mentalis.Security.SecurityException e)
			{
				// With checking on, a security failure while receiving is reported as missing
				// mutual authentication, keeping the original as the inner exception.
				if (this.Settings.CheckCertificates)
				{
					throw new ApplicationException ("Mutual authentication is required.", e);
				}
				throw;
			}
		}

		/// <summary>
		/// Overides the base implemenation to start an SSL-encrypted service.
		/// </summary>
		protected override void RunServer(IPEndPoint ep)
		{
			SecurityOptions options = null;

			if (!this.Settings.RequireSsl)
			{
				log.Warn ("Not using SSL encryption or authentication.");
				// No certificate is needed in this mode; the same SecureSocket path is used for
				// plain TCP.
				options = new SecurityOptions (SecureProtocol.None);
			}
			else
			{
				// get our machine cert, this will ensure that it contains a PrivKey
				Org.Mentalis.Security.Certificates.Certificate cert = this.GetCertificate(true);
				if (null == cert)
				{
					throw new ArgumentNullException (string.Format("GetCertificate returned null. (Private cert path \"{0}\")", this.certificateManager.PrivateCertFilePath));
				}

				// Set up our security options, determine the certificate verification method,
				// force this context to be the server...
				options = new SecurityOptions (this.Settings.SecurityProtocol, cert, ConnectionEnd.Server);
				options.Verifier = new CertVerifyEventHandler (ServerCertVerify);
				// The common name presented is the local host name, not the bind address.
				options.CommonName = Dns.GetHostName ();
				options.Flags = this.Settings.SecurityFlags;

				// Override setting flags to force no authentication.
				if (!this.Settings.CheckCertificates)
				{
					// Replacing the configured flags drops any mutual authentication request,
					// which leads to the warning below.
					options.Flags = SecurityFlags.Default;
				}

				if ((options.Flags & SecurityFlags.MutualAuthentication) != SecurityFlags.MutualAuthentication)
				{
					log.Warn ("Not using SSL authentication.");
				}
				options.VerificationType = CredentialVerification.Auto;
				options.AllowedAlgorithms = this.Settings.SecurityAlgorithms;
			}

			SecureSocket ss = new SecureSocket (AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp, options);
			// Must be set before Bind; it stops another socket from binding the same endpoint.
			ss.InternalSocket.ExclusiveAddressUse = true;
			ss.Bind (ep);
			ss.Listen (this.Settings.Backlog);
			this.Socket = new VirtualSocketAdapter(ss);

			this.ServiceConnections (Socket);
		}
        private event EventHandler credentialRequested;
        public event EventHandler CredentialRequested
        {
            // Synchronized accessors lock this instance so concurrent add and remove calls do not
            // lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                credentialRequested += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                credentialRequested -= value;
            }
        }
    }
}
