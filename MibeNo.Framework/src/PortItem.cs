/*
 * Holds one network port entry as strings, with no checks on ports or addresses; ToString joins
 * protocol, endpoints, state and path into one line for display. Equality is by the EntityBase id,
 * not by these fields.
 */
namespace MibeNo.Framework
{
	/// <summary>
	/// Summary description for FirstResponse.Framework.PortItem.
	/// </summary>
	public class PortItem : EntityBase
	{
		public PortItem(){}

		private string portProcess;
		public string process
		{
			get{ return portProcess;}
			set{ portProcess = value;}
		}	

		private string portPid;
		public string pid
		{
			get{ return portPid;}
			set{ portPid = value;}
		}
		
		private string portLocalIP;
		public string localIP
		{
			get{ return portLocalIP;}
			set{ portLocalIP = value;}
		}

		private string portLocalPort;
		public string localPort
		{
			get{ return portLocalPort;}
			set{ portLocalPort = value;}
		}

		private string portRemoteIP;
		public string remoteIP
		{
			get{ return portRemoteIP;}
			set{ portRemoteIP = value;}
		}

		private string portRemotePort;
		public string remotePort
		{
			get{ return portRemotePort;}
			set{ portRemotePort = value;}
		}

		private string portState;
		public string state
		{
			get{ return portState;}
			set{ portState = value;}
		}

		private string portProtocol;
		public string protocol
		{
			get{ return portProtocol;}
			set{ portProtocol = value;}
		}

		private string portPath;
		public string path
		{
			get{ return portPath;}
			set{ portPath = value;}
		}

        /// <summary>
        /// Example: protocol "TCP", local "a":"80", remote "b":"5000", state "LISTENING", path "p"
        /// gives "TCP a:80-b:5000 LISTENING p"; null fields print as empty, and process and pid are
        /// left out.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                "{0} {1}:{2}-{3}:{4} {5} {6}",
                this.protocol,
                this.localIP,
                this.localPort,
                this.remoteIP,
                this.remotePort,
                this.state,
                this.path
                );
        }

	}//end class PortItem
}
