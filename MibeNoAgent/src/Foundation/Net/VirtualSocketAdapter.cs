/*
 * Wraps one Mentalis VirtualSocket behind IListenSocket, so the server code can listen, accept and
 * receive the same way whether or not SSL is in use. SecureHttpServer builds one around its
 * listening SecureSocket, and each accepted connection gets its own adapter. Once disposed, the
 * wrapped socket is closed and cleared, and every member then returns a fallback value instead of
 * touching it.
 */
namespace MibeNo.Foundation.Net
{
    using System.Net;
    using System.Net.Sockets;
    using System.Security;

    /// <summary>
    /// Allows for polymorphic use of <see cref="Socket"/> and <see cref="SecureSocket"/> for listening and connecting.
    /// </summary>
    public class VirtualSocketAdapter : DisposableBase, IListenSocket
    {
        Org.Mentalis.Security.Ssl.VirtualSocket socket;

        public VirtualSocketAdapter(Org.Mentalis.Security.Ssl.VirtualSocket virtualSocket)
        {
            socket = virtualSocket;
        }

        public bool Connected
        {
            get
            {
                if (socket == null)
                {
                    return false;
                }
                return socket.Connected;
            }
        }

        /// <summary>
        /// Exposed as object so callers can cast it back; SecureHttpServer.GetWritableStream casts
        /// it to SecureSocket to build its SecureNetworkStream.
        /// </summary>
        public object InternalSocket
        {
            get
            {
                return socket;
            }
        }

        public IListenSocket Accept()
        {
            if (socket == null)
            {
                return null;
            }
            // Each accepted connection is wrapped in its own adapter, which the caller owns;
            // disposing that adapter closes only that connection.
            Org.Mentalis.Security.Ssl.VirtualSocket conn = socket.Accept();
            return new VirtualSocketAdapter(conn);
        }

        public EndPoint RemoteEndPoint
        {
            get
            {
                if (socket == null)
                {
                    return null;
                }
                return socket.RemoteEndPoint;
            }
        }

        public EndPoint LocalEndPoint
        {
            get
            {
                if (socket == null)
                {
                    return null;
                }
                return socket.LocalEndPoint;
            }
        }

        public int Receive(byte[] buffer, int offset, int size, SocketFlags socketFlags)
        {
            if (socket == null)
            {
                // After disposal this returns -1, which callers can tell apart from a normal
                // receive count.
                return -1;
            }
            return socket.Receive(buffer, offset, size, socketFlags);
        }

        protected override void DisposeManaged()
        {
            if (this.socket != null)
            {
                this.socket.Close();
                // Clearing the field makes later calls fall back to the null paths, and it stops a
                // second dispose from closing the socket twice.
                this.socket = null;
            }
            base.DisposeManaged();
        }
    }
}
