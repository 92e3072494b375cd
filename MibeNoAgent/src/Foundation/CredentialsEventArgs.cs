namespace MibeNo.Foundation
{
    using System;
    using System.Net;

    /// <summary>
    /// <see cref="EventArgs"/> derived class used to supply arguments for and receive credentials.
    /// </summary>
    public class CredentialsEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the prompted text describing what the user is being prompted for.
        /// </summary>
        /// <value>The prompted text.</value>
        public string DisplayText
        {
            get
            {
                return displayText;
            }
            set
            {
                displayText = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="NetworkCredential"/> that was received.
        /// </summary>
        /// <value>The credential.</value>
        public NetworkCredential Credential
        {
            get
            {
                return credential;
            }
            set
            {
                credential = value;
            }
        }

        /// <summary>
        /// Gets or sets the host domain.
        /// </summary>
        /// <value>The host domain.</value>
        public string Host
        {
            get
            {
                return host;
            }
            set
            {
                host = value;
            }
        }

        /// <summary>
        /// Gets or sets the URI prefix that the credentials would be supplied for.
        /// </summary>
        /// <value>The URI prefix.</value>
        public string UriPrefix
        {
            get
            {
                return uriPrefix;
            }
            set
            {
                uriPrefix = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of authentication we want.
        /// </summary>
        /// <value>The type of the auth.</value>
        public string AuthType
        {
            get
            {
                return authType;
            }
            set
            {
                authType = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="MibeNo.Foundation.CredentialsEventArgs"/> is cancel.
        /// </summary>
        /// <value><c>true</c> if cancel; otherwise, <c>false</c>.</value>
        public bool Cancel
        {
            get
            {
                return cancel;
            }
            set
            {
                cancel = value;
            }
        }

        public CredentialsEventArgs()
        {
        }

        public CredentialsEventArgs(string uriPrefix, string authType, NetworkCredential credential)
        {
            this.uriPrefix = uriPrefix;
            this.authType = authType;
            this.credential = credential;
        }

        string displayText;
        NetworkCredential credential;
        string host;
        string uriPrefix;
        string authType;
        bool cancel;
    }

    /// <summary>
    /// Raised when a server asks for credentials; a handler that puts them in place sets
    /// CredentialsSupplied, and the request is tried again.
    /// </summary>
    public class CredentialsRequiredEventArgs : CredentialsEventArgs
    {
        public CredentialsRequiredEventArgs(string uriPrefix, string authType)
            : base(uriPrefix, authType, null)
        {
        }

        public bool CredentialsSupplied
        {
            get { return credentialsSupplied; }
            set { credentialsSupplied = value; }
        }

        bool credentialsSupplied;
    }
}
