namespace MibeNo.Framework
{
	/// <summary>
	/// Summary description for FirstResponse.Framework.RegistryItem.
	/// </summary>
	public class RegistryItem : EntityBase
	{
		public RegistryItem()
		{
			
		}

		private string regKey;
		public string key
		{
			get{ return regKey;}
			set{ regKey = value;}
		}

		private string regType;
		public string type
		{
			get{ return regType;}
			set{ regType = value;}
		}

		/// <summary>
		/// Raw value bytes; how to read them depends on the type string.
		/// </summary>
		private byte[] regValue;
		public byte[] keyValue
		{
			get{ return regValue;}
			set{ regValue = value;}
		}
	}//end class RegistryItem
} //end namespace Framework
