namespace MibeNo.Framework
{
	public class FileAttributeItem : AttributeItem
	{
		public FileAttributeItem() { }

		private string localPath;
		public string LocalPath
		{
			get { return localPath; }
			set { localPath = value; }
		}
		private string remotePath;
		public string RemotePath
		{
			get { return remotePath; }
			set { remotePath = value; }
		}
		/// <summary>
		/// Left null unless a hash is assigned; compare it with a fresh hash of LocalPath to detect
		/// change since download.
		/// </summary>
		private byte[] hashAtDownloadTime;
		/// <summary>
		/// This is the hash when the file was originally downloaded.
		/// Useful for ensuring the same file you are examining now is the same one
		/// downloaded at the time of the audit.  For example used with tampering detection.
		/// </summary>
		public byte[] HashAtDownloadTime
		{
			get { return hashAtDownloadTime; }
			set { hashAtDownloadTime = value; }
		}
		public override string ToString()
		{
			// LocalPath is shown first and the remote path in parentheses; null paths print as
			// empty quotes.
			return string.Format("File: Local:\"{0}\" (Remote:\"{1}\")",LocalPath,remotePath);
		}
	}
}
