namespace MibeNo.Foundation
{
    using System;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text;
    using Org.Mentalis.Security.Certificates;
    using log4net;

    /// <summary>
    /// Designed to manage Certificates used by the SecureHttpServer.
    /// Creates private certificates with OpenSSL.
    /// Handles storage of other parties' public certificates for verification.
    /// </summary>
    public class CertificateManager : DisposableBase, IRefreshableData, IUpdatableData, IAsyncCredentialsUser
    {
		/// <summary>
		/// Specifies the result of verification of a public certificate against its local counterpart.
		/// </summary>
		public enum VerifyResult
		{
			/// <summary>
			/// Specifies that the result was ok.
			/// </summary>
			OK,
			/// <summary>
			/// Specifies that the certificate does not exist.
			/// </summary>
			FailNoExist,
			/// <summary>
			/// Specifies the keys don't match.
			/// </summary>
			FailExists,
		}

		/// <summary>
		/// Describes a <see cref="Org.Mentalis.Security.Certificates.Certificate"/> 
		/// with no details included.
		/// </summary>
		/// <param name="cert">The <see cref="Org.Mentalis.Security.Certificates.Certificate"/> to describe.</param>
		/// <returns>A string contianing the description.</returns>
		public static string DescribeCertificate(Org.Mentalis.Security.Certificates.Certificate cert)
		{
			return DescribeCertificate(cert, 0);
		}

		/// <summary>
		/// Describes a <see cref="Org.Mentalis.Security.Certificates.Certificate"/>.
		/// </summary>
		/// <param name="cert">The <see cref="Org.Mentalis.Security.Certificates.Certificate"/> to describe.</param>
		/// <param name="depth">How much detail to include from 0-2.</param>
		/// <returns>A string contianing the description.</returns>
		public static string DescribeCertificate( Org.Mentalis.Security.Certificates.Certificate cert, int depth )
		{
			string format		= cert.GetFormat();

			Org.Mentalis.Security.Certificates.DistinguishedName name = cert.GetDistinguishedName();

			string subjectDN	= String.Empty;
			if (name.Count > 0)
			{
				subjectDN		= name[0].Value;
			}

			string issuerDN		= cert.GetIssuerName();

			if (depth < 1)
			{
				return String.Format("{0} \"{1}\" issued by \"{2}\"", 
					format, subjectDN, issuerDN);
			}

			byte[] keyId		= cert.GetKeyIdentifier();
			string keyIdHex		= Hex.Default.GetHex(keyId, 0, keyId.Length);
			string publicKey	= cert.GetPublicKeyString();

			DateTime dtEffective= cert.GetEffectiveDate();
			DateTime dtExpires	= cert.GetExpirationDate();
			string serialNumber	= cert.GetSerialNumberString();
			string keyAlgorithm	= cert.GetKeyAlgorithm();

			if (depth < 2)
			{
				return String.Format("{0} \"{1}\" issued by \"{2}\"\r\nKey ID: {3}" +
					"\r\nEffective:{4}\r\nExpires: {5}\r\nSerial#: {6}\r\nAlgorithm: {7}" +
					"\r\nPublic Key: {8}",
					format, subjectDN, issuerDN, keyIdHex, dtEffective, dtExpires, 
					serialNumber, keyAlgorithm, publicKey);
			}
			return cert.ToString();
		}

        readonly static ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        // Supporting tools. These allow us to create and verify the server certificate.
        readonly string OpenSslExePath = Settings.GetSetting("CertificateManager.OpenSslExePath", PathUtils.MakeAbsoluteToExecutingAssembly("openssl.exe"));
        readonly string TempPriKeyPath = Settings.GetSetting("CertificateManager.TempPriKeyPath", PathUtils.MakeAbsoluteToExecutingAssembly("privkey.pem"));
        readonly string PubCertPath = Settings.GetSetting("CertificateManager.PubCertPath", PathUtils.MakeAbsoluteToExecutingAssembly("pubcert.pem"));
        readonly string OpenSslConfPath = Settings.GetSetting("CertificateManager.OpenSslConfPath", PathUtils.MakeAbsoluteToExecutingAssembly("openssl.conf"));
        private string password;
        private string distinguishedName;
        private CertificateStore publicStore;
        private Org.Mentalis.Security.Certificates.Certificate privateCert;

        private string publicCertFilePath;
        private string privateCertFilePath;
		/// <summary>
		/// Gets the distinguished name of the local certificate.
		/// </summary>
		public string DistinguishedName
		{
			get
			{
				return distinguishedName;
			}
		}

        /// <summary>
        /// Run OpenSSL with the provided args.
        /// </summary>
        /// <param name="argsformat">"Arguments to OpenSSL" e.g. <code>OpenSSL("version")</code></param>
        /// <param name="argsvaluse">"additional values for use with format</param>
        /// <returns>Cmmand output</returns>
        protected virtual string OpenSsl(string argsformat, params object[] argsvaluse)
        {
            string args = string.Format(argsformat, argsvaluse);
            int exitCode;
            string errors;
            string result = ProcessUtil.GetProcessOutput(OpenSslExePath, args, null, out errors, out exitCode);
            log.DebugFormat("{0} {1}:%newline{2}%newline{3}%newline[{4}]", OpenSslExePath, args, result, errors, exitCode);
            if (exitCode != 0)
            {
                return errors;
            }
            return result;
        }

        /// <summary>
        /// Gets the certificate manager's trusted public certificates.
        /// </summary>
        public CertificateStore PublicCerts
        {
            get
            {
                return publicStore;
            }
        }

		/// <summary>
		/// Gets the certificate manager's primary certificate.
		/// </summary>
		public Org.Mentalis.Security.Certificates.Certificate PrivateCert
		{
			get
			{
				return privateCert;
			}
		}

        /// <summary>
        /// Gets or sets the file path to store the public certificates.
        /// </summary>
        public string PublicCertFilePath
        {
            get
            {
                return publicCertFilePath;
            }
            set
            {
                publicCertFilePath = value;
            }
        }

        /// <summary>
        /// Gets or sets the file path to store the private certificate.
        /// </summary>
		public string PrivateCertFilePath
		{
			get
			{
				return privateCertFilePath;
			}
			set
			{
				privateCertFilePath = value;
			}
		}

        /// <summary>
        /// Raises the CredentialRequested event.
        /// </summary>
        protected virtual void OnCredentialsRequested(CertificateManagerEventArgs cmea)
        {
            if (credentialRequested != null)
                credentialRequested(this, cmea);
        }

        event EventHandler dataUpdated;
        public event EventHandler DataUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                dataUpdated += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                dataUpdated -= value;
            }
        }

        event EventHandler dateRefreshed;
        public event EventHandler DataRefreshed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                dateRefreshed += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                dateRefreshed -= value;
            }
        }

        public void UpdateData(bool persistToStorage)
        {
            if (persistToStorage && null != publicStore && publicCertFilePath != null)
            {
                // Save the public cert store...
                publicCertFilePath = PathUtils.MakeAbsoluteToExecutingAssembly(publicCertFilePath);
                if (File.Exists(PublicCertFilePath))
                {
                    log.DebugFormat("Deleting old public cert file \"{0}\"", publicCertFilePath);
                    File.Delete(PublicCertFilePath);
                }
                publicStore.ToCerFile(publicCertFilePath, CertificateStoreType.Public);
                log.DebugFormat("Saved public cert file \"{0}\"", publicCertFilePath);
            }

            if (dataUpdated != null)
            {
                dataUpdated(this, EventArgs.Empty);
            }
        }

        public void RefreshData(bool reload)
        {
            if (reload)
            {
                // Open or create our primary private certificate...
                privateCertFilePath = PathUtils.MakeAbsoluteToExecutingAssembly(privateCertFilePath);
                if (!File.Exists(PrivateCertFilePath))
                {
                    // ...if we don't have one we need to create it
                    // First ask for password and 
                    CertificateManagerEventArgs cmea = new CertificateManagerEventArgs();
                    cmea.StoreExists = false;
                    OnCredentialsRequested(cmea);

                    if (cmea.Cancel)
                    {
                        throw new CertificateManagerException("Credential request was cancelled.");
                    }

                    password = cmea.Password;
                    log.WarnFormat("Generating new self-signed certificate for \"{0}\"", DistinguishedName);
                    // ...then create a new cert
                    generateAndStoreSelfSignCert(DistinguishedName);
                }
                uint tries = 1 + Convert.ToUInt32(Settings.GetSetting("CertificateManager.PrivateKeyAttempts", 10));
                while (0 < --tries)
                {
                    // Now open the newly created cert...
                    try
                    {
                        privateCert = Org.Mentalis.Security.Certificates.Certificate.CreateFromPfxFile(privateCertFilePath, password == null? String.Empty:password, true);
                    }
                    catch (ArgumentException)
                    {
                        CertificateManagerEventArgs cmea = new CertificateManagerEventArgs();
                        cmea.StoreExists = true;
                        OnCredentialsRequested(cmea);

                        if (cmea.Cancel)
                        {
                            throw new CertificateManagerException("The private key password is invalid");
                        }

                        password = cmea.Password;
                        continue;
                    }
                    break;
                }
                if (tries == 0)
                {
                    throw new ApplicationException("Failed to open private key with a valid password.");
                }
                // Open or create our public cert store...
                publicCertFilePath = PathUtils.MakeAbsoluteToExecutingAssembly(publicCertFilePath);
                if (File.Exists(PublicCertFilePath))
                {
                    publicStore = CertificateStore.CreateFromCerFile(PublicCertFilePath);
                }
                else
                {
                    publicStore = new CertificateStore();
                    log.WarnFormat("No public cert store found at \"{0}\"", publicCertFilePath);
                }
            }

            if (dateRefreshed != null)
            {
                dateRefreshed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Instantiates a new <see cref="CertificateManager"/> class with specified paths.
        /// </summary>
        /// <param name="publicCertFilePath">Public certification store</param>
        /// <param name="privateCertFilePath">Private certification store</param>
        public CertificateManager(string publicCertFilePath, string privateCertFilePath) : this(publicCertFilePath, privateCertFilePath, Dns.GetHostName())
        {
            
        }

        /// <summary>
        /// Instantiates a new <see cref="CertificateManager"/> class with specified paths.
        /// </summary>
        /// <param name="publicCertFilePath">Public certification store</param>
        /// <param name="privateCertFilePath">Private certification store</param>
        /// <param name="distinguishedName">The name of our certificate.</param>
        public CertificateManager(string publicCertFilePath, string privateCertFilePath, string distinguishedName)
        {
            if (publicCertFilePath == null)
            {
                throw new ArgumentNullException("publicCertFilePath");
            }
            if (privateCertFilePath == null)
            {
                throw new ArgumentNullException("privateCertFilePath");
            }
            if (distinguishedName == null)
            {
                throw new ArgumentNullException("distinguishedName");
            }

            this.privateCertFilePath = privateCertFilePath;
            this.publicCertFilePath = publicCertFilePath;
            this.distinguishedName = distinguishedName;            
        }

        protected override void DisposeManaged()
        {
            UpdateData(true);
            base.DisposeManaged();
        }

        /// <summary>
        /// Escapes a value for use inside a double-quoted command line argument.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            StringBuilder escaped = new StringBuilder();
            int backslashes = 0;
            foreach (char ch in value)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (ch == '"')
                {
                    escaped.Append('\\', backslashes * 2 + 1);
                    escaped.Append('"');
                }
                else
                {
                    escaped.Append('\\', backslashes);
                    escaped.Append(ch);
                }
                backslashes = 0;
            }
            escaped.Append('\\', backslashes * 2);
            return escaped.ToString();
        }

        private void generateAndStoreSelfSignCert(string dn)
        {
            File.Delete(TempPriKeyPath);
            File.Delete(PubCertPath);
            string args = string.Format("req -new -x509 -nodes -sha256 -days 3650 -newkey rsa:2048 -subj \"/CN={0}\" -keyout \"{1}\" -keyform PEM -outform PEM -config \"{2}\" -out \"{3}\"", EscapeArgument(dn), TempPriKeyPath, OpenSslConfPath, PubCertPath);
            int exitCode = 0;
            string errors;
            string result = ProcessUtil.GetProcessOutput(OpenSslExePath, args, null, out errors, out exitCode);
            log.DebugFormat("Result of \"{0}\":%newline{1}%newline%newline[{2}]", args, result, errors);

            if (File.Exists(privateCertFilePath))
            {
                log.DebugFormat("Deleting old private cert \"{0}\"", privateCertFilePath);
                File.Delete(privateCertFilePath);
            }
            privateCertFilePath = PathUtils.MakeAbsoluteToExecutingAssembly(privateCertFilePath);
            string pkcs12Format = "pkcs12 -nodes -inkey \"{0}\" -in \"{1}\" -export -passout \"pass:{2}\" -out \"{3}\"";
            args = string.Format(pkcs12Format, TempPriKeyPath, PubCertPath, EscapeArgument(password == null ? string.Empty : password), privateCertFilePath);
            string loggedArgs = string.Format(pkcs12Format, TempPriKeyPath, PubCertPath, "********", privateCertFilePath);
            exitCode = 0;
            result = ProcessUtil.GetProcessOutput(OpenSslExePath, args, null, out errors, out exitCode);
            log.DebugFormat("Result of \"{0}\":%newline{1}%newline%newline[{2}]", loggedArgs, result, errors);

            if (!File.Exists(privateCertFilePath))
            {
                throw new ApplicationException(string.Format("Failed to create \"{0}\":{1}", privateCertFilePath, result));
            }
            log.DebugFormat("Created private cert \"{0}\"", privateCertFilePath);
            File.Delete(TempPriKeyPath);
            File.Delete(PubCertPath);

            privateCert = Org.Mentalis.Security.Certificates.Certificate.CreateFromPfxFile(privateCertFilePath, password == null ? string.Empty : password);
        }

        /// <summary>
        /// Compares the provided public certificate against a locally stored one of the same name.
        /// </summary>
        /// <param name="cert">Certification to verify.</param>
        /// <returns>0 if certification is OK, 1 if there is no local counter part, 2 if the keys don't match.</returns>
        public virtual VerifyResult VerifyPublicCert(Org.Mentalis.Security.Certificates.Certificate cert)
        {
			string subjectName = string.Format("CN={0}", cert.GetName());
			Org.Mentalis.Security.Certificates.Certificate foundCert = PublicCerts.FindCertificateBySubjectName(subjectName);
			PublicCerts.EnumCertificates();
			if (foundCert == null)
			{
				// The provided certification does not exist locally
				return VerifyResult.FailNoExist;
			}
			// Do the certification keys match?
			byte[] foundCertData  = foundCert.GetRawCertData();
			byte[] checkCertData = cert.GetRawCertData();

			if (checkCertData.Length != foundCertData.Length)
			{
				// The certificates don't match (this doesn't neccessarily mean the keys don't match).
				return VerifyResult.FailExists;
			}
			int length = foundCertData.GetLength(0);
			for (int i = 0; i < length; i++)
			{
				// The certificates don't match (this doesn't neccessarily mean the keys don't match).
				if (checkCertData[i] != foundCertData[i]) return VerifyResult.FailExists;
			}
			return VerifyResult.OK;
		}

        public bool havePublicCert(Org.Mentalis.Security.Certificates.Certificate cert)
        {
            string subjectName = string.Format("CN={0}", cert.GetName());
            Org.Mentalis.Security.Certificates.Certificate foundCert = publicStore.FindCertificateBySubjectName(subjectName);
            if (null != foundCert)
            {
                // The provided certification is known
                return true;
            }
            return false;
        }

        public void addPublicCert(Org.Mentalis.Security.Certificates.Certificate cert)
        {
            removePublicCert(cert.GetName());
            publicStore.AddCertificate(cert);
        }

        public void removePublicCert(Org.Mentalis.Security.Certificates.Certificate cert)
        {
			try
			{
				publicStore.DeleteCertificate(cert);
			}
			catch ( System.Exception )
			{}
        }

        public void removePublicCert(string dn)
        {
			string subjectName = string.Format("CN={0}", dn);
			Org.Mentalis.Security.Certificates.Certificate foundCert = publicStore.FindCertificateBySubjectName(subjectName);
			if (null!=foundCert)
			{
				// The provided certification is known and should be removed
				removePublicCert(foundCert);
			}
        }

        public Org.Mentalis.Security.Certificates.Certificate getPublicCert(string dn)
        {
			string subjectName = string.Format("CN={0}", dn);
			Org.Mentalis.Security.Certificates.Certificate foundCert = publicStore.FindCertificateBySubjectName(subjectName);
			if ( null!=foundCert )
				return foundCert;
			return null;
		}

		event EventHandler credentialRequested;
		public event EventHandler CredentialRequested
		{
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
