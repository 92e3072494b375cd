/*
 * Downloads a file through the base command, computes its MD5 hash, and writes that hash to a
 * second file whose path is resolved from LocalHashFormat. The download path is resolved again
 * from LocalFormat, and hashing is refused when no file exists there.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using log4net;

using MibeNo.Framework;

namespace MibeNo.Foundation
{
	/// <summary>
	/// This command downloads a file and then hashes it, storing the hash in a 
	/// 2nd file.
	/// </summary>
	public class WebClientDownloadAndHashFileCommand : WebClientDownloadFileCommand
	{
		#region Required Properties

		private string localHashFormat;
		[XmlAttribute("localHashFormat")]
		public string LocalHashFormat
		{
			get { return this.localHashFormat; }
			set { this.localHashFormat = value; }
		}

		#endregion

		public WebClientDownloadAndHashFileCommand()
		{
		}

		public WebClientDownloadAndHashFileCommand(string displayName, string urlFormat, string localFormat)
			: base(displayName,urlFormat,localFormat)
		{
			// The hash path is the local path with .md5 appended. For example, downloads/app.zip
			// gives downloads/app.zip.md5.
			this.localHashFormat = this.LocalFormat + ".md5";
		}
		
		public WebClientDownloadAndHashFileCommand(string displayName, string urlFormat, string localFormat, string localHashFormat)
			: base(displayName,urlFormat,localFormat)
		{
			this.localHashFormat = localHashFormat;
		}

		protected override void InnerExecute()
		{
			base.InnerExecute();
			log.DebugFormat("Downloaded File: \"{0}\"", DownloadedFile);
			string localPath = Variables.Resolve(LocalFormat);
			
			// When the download left no file, this throws ApplicationException before any hashing
			// and before any hash file is written.
			if (!File.Exists(localPath))
			{
				throw new ApplicationException("Cannot hash missing file " + localPath);
			}

			HashInfo hash = HashUtils.Hash(localPath, "md5");
			log.DebugFormat("Hashed '{0}': {1}",  localPath, hash);

			string localHashPath = Variables.Resolve(LocalHashFormat);

			log.DebugFormat("Writing hash of '{0}' to '{1}'", localPath, localHashPath);
			HashUtils.WriteHashInfoFile(localHashPath, hash);
		}

		#region Logging
		
		private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		 
		#endregion
	}
}
