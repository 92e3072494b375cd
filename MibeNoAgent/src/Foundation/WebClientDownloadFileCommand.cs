using System;
using System.IO;
using System.ComponentModel;
using System.Xml.Serialization;

using log4net;

namespace MibeNo.Foundation
{
	/// <summary>
	/// Represents a command for downloading or GETting a remote file.
	/// </summary>
	public class WebClientDownloadFileCommand : WebClientGetCommand
	{
		#region Logging
		
		private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		 
		#endregion

		public WebClientDownloadFileCommand()
		{
		}

		public WebClientDownloadFileCommand(string displayName, string urlFormat, string localFormat)
			: base(displayName, urlFormat)
		{
			this.localFormat = localFormat;
		}

		private string localFormat;
		[XmlAttribute("localFormat")]
		public string LocalFormat
		{
			get { return this.localFormat; }
			set { this.localFormat = value; }
		}

		string downloadedFile = null;
		/// <summary>
		/// Once this command has executed, this will contain the local file
		/// we downloaded.
		/// </summary>
		[ReadOnly(true)]
		public string DownloadedFile
		{
			get { return downloadedFile; }
			set { downloadedFile = value; } 
		}
		
		protected override void InnerExecute()
		{
			string url = Variables.Resolve(this.UrlFormat);
			string local = Variables.Resolve(localFormat);

			// A bare file name gives an empty directory, which needs no creating.
			string directory = Path.GetDirectoryName(local);

			try
			{
				log.Debug("Creating directory " + directory);
				if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
				{
					Directory.CreateDirectory(directory);
				}

				log.Info(string.Format("Downloading {0} to {1}", url, local));
				HttpClient.DownloadFile(url, local);
				downloadedFile = local;
			}
			catch (Exception ex)
			{
				log.Warn(url, ex);
				throw;
			}
		}
	}
}
