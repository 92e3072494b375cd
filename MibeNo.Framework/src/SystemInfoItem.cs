/*
 * Snapshot of one host's system details, each held as a plain string with no parsing, so values
 * such as uptime, install date, working set or processor data stay in whatever format the code
 * that fills them uses. The type only stores them: nothing here derives one field from another or
 * keeps them consistent, so machine and hostname may differ. Its EntityBase id is a new GUID per
 * instance, and its creation time is the UTC time the object was built, not the host's date field.
 */
namespace MibeNo.Framework
{
	/// <summary>
	/// Summary description for FirstResponse.Framework.SystemInfoItem.
	/// </summary>
	public class SystemInfoItem : EntityBase
	{
		public SystemInfoItem()
		{
			
		}

		private string sysDirectory;		
		public string directory
		{
			get{ return this.sysDirectory;}
			set{ this.sysDirectory = value;}
		}

		private string sysMachineName;
		public string machine
		{
			get{ return this.sysMachineName;}
			set{ this.sysMachineName = value;}
		}

		private string sysWorkingSet;
		public string workingSet
		{
			get{ return this.sysWorkingSet;}
			set{ this.sysWorkingSet = value;}
		}

		private string sysUptime;
		public string uptime
		{
			get{ return this.sysUptime;}
			set{ this.sysUptime = value;}
		}

		private string sysOS;
		public string OS
		{
			get{ return this.sysOS;}
			set{ this.sysOS = value;}
		}

		private string sysHostName;
		public string hostname
		{
			get{ return this.sysHostName;}
			set{ this.sysHostName = value;}
		}

		/// <summary>
		/// The host's date as text, separate from EntityCreated, which records when this object was
		/// made, in UTC.
		/// </summary>
		private string sysDate;
		public string date
		{
			get{ return this.sysDate;}
			set{ this.sysDate = value;}
		}

		private string sysUser;
		public string user
		{
			get{ return this.sysUser;}
			set{ this.sysUser = value;}
		}

		private string sysDomain;
		public string domain
		{
			get{ return this.sysDomain;}
			set{ this.sysDomain = value;}
		}

		private string sysProcessor;
		public string processor
		{
			get{ return this.sysProcessor;}
			set{ this.sysProcessor = value;}
		}

		private string sysPatchLevel;
		public string patchLevel
		{
			get{ return this.sysPatchLevel;}
			set{ this.sysPatchLevel = value;}
		}

		private string sysBuildNumber;
		public string buildNumber
		{
			get{ return this.sysBuildNumber;}
			set{ this.sysBuildNumber = value;}
		}

		private string sysProcessorType;
		public string procType
		{
			get{ return this.sysProcessorType;}
			set{ this.sysProcessorType = value;}
		}

		private string sysProductID;
		public string productID
		{
			get{ return this.sysProductID;}
			set{ this.sysProductID = value;}
		}

		private string sysProductName;
		public string productName
		{
			get{ return this.sysProductName;}
			set{ this.sysProductName = value;}
		}

		private string sysRegOrg;
		public string regOrg
		{
			get{ return this.sysRegOrg;}
			set{ this.sysRegOrg = value;}
		}

		private string sysRegOwner;
		public string regOwner
		{
			get{ return this.sysRegOwner;}
			set{ this.sysRegOwner = value;}
		}		

		private string sysInstallDate;
		public string installDate
		{
			get{ return this.sysInstallDate;}
			set{ this.sysInstallDate = value;}
		}

		private string sysMAC;
		public string MAC
		{
			get{ return this.sysMAC;}
			set{ this.sysMAC = value;}
		}

		/// <summary>
		/// Stored as text only; no conversion to or from UTC uses it here, and GlobalTime's UTC and
		/// host time notes are not applied by this class.
		/// </summary>
		private string sysTimeZone;
		public string timezone
		{
			get{ return this.sysTimeZone;}
			set{ this.sysTimeZone = value;}
		}

	}//end class SystemInfoItem
}
