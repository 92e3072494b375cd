using System;
using System.ComponentModel;

using MibeNo.Foundation;

using log4net;
using System.Xml.Serialization;

namespace MibeNo.Foundation
{
    /// <summary>
    /// Represents a command for downloading or GETting a remote file.
    /// </summary>
    public class WebClientGetCommand 
		: Function, IRequireHttpClient
    {
        private string urlFormat;
        public WebClientGetCommand()
        {
        }

        public WebClientGetCommand(string displayName, string urlFormat)
            : base("webget", displayName)
        {
            this.urlFormat = urlFormat;
        }

		[XmlAttribute("urlFormat")]
        public virtual string UrlFormat
        {
            get { return this.urlFormat; }
            set { this.urlFormat = value; }
        }

        private string baseUrlFormat;
        private string builtUrlFormat;

        /// <summary>
        /// Appends the query to UrlFormat as it was before the last append, so a command that runs
        /// again does not repeat it; a UrlFormat set since then is appended to as it is.
        /// </summary>
        protected void AppendToUrlFormat(string query)
        {
            if (UrlFormat != builtUrlFormat) baseUrlFormat = UrlFormat;
            UrlFormat = builtUrlFormat = baseUrlFormat + query;
        }

        /// <summary>
        /// The exception puts the message in the parameter name slot, because the single-string
        /// constructor takes a parameter name.
        /// </summary>
        protected override void BeforeExecute()
        {
            if (this.HttpClient == null)
            {
                throw new ArgumentNullException("HttpClient cannot be null");
            }
            if (this.Variables == null)
            {
                throw new ArgumentNullException("Variables cannot be null");
            }
        }
        
        protected override void InnerExecute()
        {
            string url = this.Variables.Resolve(urlFormat);
            // Result holds the raw response bytes, which subclasses cast back to byte[].
            this.Result = HttpClient.DownloadData(url);
        }
		
        [XmlIgnore, Browsable(false)]
		public IHttpClient HttpClient
		{
			get { return this.httpClient; }
			set { this.httpClient = value; } 
		}
		private IHttpClient httpClient;
	}
}
