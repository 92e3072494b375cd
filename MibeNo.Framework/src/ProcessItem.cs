/*
 * Holds one process entry; every field, including pid and the time values, is kept as an unparsed
 * string, so any comparison or sort on them is textual, where ordinally "10" comes before "9".
 */
namespace MibeNo.Framework
{
	/// <summary>
	/// Summary description for FirstResponse.Framework.ProcessItem.
	/// </summary>
	public class ProcessItem : EntityBase
	{
		public ProcessItem()
		{
			
		}

		private string procPid;		
		public string pid
		{
			get{ return this.procPid;}
			set{ this.procPid = value;}
		}


		private string procPath;
		public string path
		{
			get{ return this.procPath;}
			set{ this.procPath = value;}
		}


		private string procName;
		public string name
		{
			get{ return this.procName;}
			set{ this.procName = value;}
		}
	
		
		private string procArguments;
		public string arguments
		{
			get{ return this.procArguments;}
			set{ this.procArguments = value;}
		}		


		/// <summary>
		/// The four time fields are independent strings; nothing here checks that elapsed time
		/// matches start time or that kernel plus user time fits within it.
		/// </summary>
		private string procStartTime;
		public string startTime
		{
			get{ return this.procStartTime;}
			set{ this.procStartTime= value;}
		}


		private string procKernelTime;
		public string kernelTime
		{
			get{ return this.procKernelTime;}
			set{ this.procKernelTime= value;}
		}


		private string procUserTime;
		public string userTime
		{
			get{ return this.procUserTime;}
			set{ this.procUserTime = value;}
		}


		private string procElapsedTime;
		public string elapsedTime
		{
			get{ return this.procElapsedTime;}
			set{ this.procElapsedTime = value;}
		}


	}//end class ProcessItem
}
