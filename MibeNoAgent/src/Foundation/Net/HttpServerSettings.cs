/*
 * Holds the listen address, port, backlog, socket buffer size and allowed network masks for the
 * HTTP server, in a form XmlSerializer can read and write.
 */
using System.Net;
using System.Xml.Serialization;

namespace MibeNo.Foundation.Net
{
    public class HttpServerSettings
    {
        public override string ToString()
        {
            return Reflect.DescribeObject(this);
        }

        /// <summary>
        /// Excluded from XML; BindIpString carries the same field as text.
        /// </summary>
        [XmlIgnore]
        public IPAddress BindIp
        {
            get{ return bindIp; }
            set{ bindIp = value; }
        }

        public string BindIpString
        {
            get{ return bindIp.ToString(); }
            // IPAddress.Parse throws FormatException on text that is not an address, e.g.
            // "localhost".
            set{ bindIp = IPAddress.Parse(value); }
        }

        public int SocketBufferSizeInBytes
        {
            get{ return socketBufferSizeInBytes; }
            set{ socketBufferSizeInBytes = value; }
        }
        public int BindPort
        {
            get{ return bindPort; }
            set{ bindPort = value; }
        }

        public int Backlog
        {
            get{ return backlog; }
            set{ backlog = value; }
        }

        public NetworkMask[] Allow
        {
            get{ return allow; }
            set{ allow = value; }
        }

        IPAddress bindIp = new IPAddress(0);
        int socketBufferSizeInBytes = 1024;
        int bindPort = 22201;
        int backlog = 10;
        NetworkMask[] allow = null;
    }
}
