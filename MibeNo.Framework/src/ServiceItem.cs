/*
 * Holds one service entry as strings set by whoever fills it; no field is parsed or checked, and
 * equality comes from the EntityBase id, so two entries for the same service name are still
 * distinct items.
 */
namespace MibeNo.Framework
{
	/// <summary>
	/// Summary description for FirstResponse.Framework.ServiceItem.
	/// </summary>
	public class ServiceItem : EntityBase
	{
		public ServiceItem()
		{
			
		}

		private string servName;
		public string name
		{
			get{ return servName;}
			set{ servName = value;}
		}

		private string servDescriptiveName;
		public string descriptiveName
		{
			get{ return servDescriptiveName;}
			set{ servDescriptiveName = value;}
		}

		private string servStartedBy;
		public string startedBy
		{
			get{ return servStartedBy;}
			set{ servStartedBy = value;}
		}

		private string servDesc;
		public string description
		{
			get{ return servDesc;}
			set{ servDesc = value;}
		}

		private string servStatus;
		public string status
		{
			get{ return servStatus;}
			set{ servStatus = value;}
		}

		private string servPath;
		public string path
		{
			get{ return servPath;}
			set{ servPath = value;}
		}

		/// <summary>
		/// Kept as a string like the other fields; an empty or null value is stored as given, as no
		/// conversion to a number happens here.
		/// </summary>
		private string servPID;
		public string PID
		{
			get{ return servPID;}
			set{ servPID = value;}
		}

		private string servType;
		public string type
		{
			get{ return servType;}
			set{ servType = value;}
		}

		private string servMode;
		public string mode
		{
			get{ return servMode;}
			set{ servMode = value;}
		}

	}//end class ServiceItem
}//end namespace FirstResponse.Framework
