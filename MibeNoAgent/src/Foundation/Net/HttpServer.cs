using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using log4net;
using MibeNo.Framework;

namespace MibeNo.Foundation.Net
{
	/// <summary>
	/// A plain HTTP server: it listens on Settings.BindIp:BindPort, refuses peers outside
	/// Settings.Allow, reads each request's header block and hands it, with the response stream,
	/// to the HttpQueryResolver.
	/// </summary>
	public class HttpServer : DisposableBase, IHttpServer
	{
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private IHttpQueryResolver httpQueryResolver;
		private HttpServerSettings settings = new HttpServerSettings();
		private IListenSocket socket;

		public event EventHandler Started;

		public IHttpQueryResolver HttpQueryResolver
		{
			get { return httpQueryResolver; }
			set { httpQueryResolver = value; }
		}

		public HttpServerSettings Settings
		{
			get { return settings; }
			set { settings = value; }
		}

		/// <summary>
		/// The listening socket, once the server runs.
		/// </summary>
		protected IListenSocket Socket
		{
			get { return socket; }
			set { socket = value; }
		}

		/// <summary>
		/// Listens and serves until the listening socket is closed.
		/// </summary>
		public virtual void Start()
		{
			RunServer(new IPEndPoint(Settings.BindIp, Settings.BindPort));
		}

		protected virtual void RunServer(IPEndPoint ep)
		{
			System.Net.Sockets.Socket listener = new System.Net.Sockets.Socket(
				AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			listener.Bind(ep);
			listener.Listen(Settings.Backlog);
			Socket = new ListenSocket(listener);
			ServiceConnections(Socket);
		}

		protected virtual void OnStarted()
		{
			if (Started != null)
			{
				Started(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Accepts connections one after another and serves each on a pool thread.
		/// </summary>
		protected virtual void ServiceConnections(IListenSocket listenSocket)
		{
			log.InfoFormat("Listening on {0}", listenSocket.LocalEndPoint);
			OnStarted();
			while (true)
			{
				IListenSocket accepted = listenSocket.Accept();
				ThreadPool.QueueUserWorkItem(new WaitCallback(ServiceConnection), accepted);
			}
		}

		private bool IsAllowed(EndPoint remote)
		{
			if (Settings.Allow == null)
			{
				return true;
			}
			IPAddress address = ((IPEndPoint) remote).Address;
			foreach (NetworkMask mask in Settings.Allow)
			{
				if (mask.Contains(address))
				{
					return true;
				}
			}
			return false;
		}

		private void ServiceConnection(object state)
		{
			IListenSocket accepted = (IListenSocket) state;
			System.Net.Sockets.Socket inner = (System.Net.Sockets.Socket) accepted.InternalSocket;
			try
			{
				using (Stream output = GetWritableStream(accepted))
				{
					int received;
					string query = ReceiveQuery(accepted, out received, new byte[Settings.SocketBufferSizeInBytes]);
					if (!IsAllowed(accepted.RemoteEndPoint))
					{
						log.WarnFormat("Refused {0}", accepted.RemoteEndPoint);
						Send(output, Http.HttpForbiddenResponse);
						SendHeaders(output, new NameValueCollection(), true);
						return;
					}
					try
					{
						HttpQueryResolver.Resolve(query, output);
					}
					catch (AuditorNotFoundException ex)
					{
						log.Info(ex.Message);
						Send(output, Http.HttpNotFoundResponse);
						SendHeaders(output, new NameValueCollection(), true);
					}
					output.Flush();
				}
			}
			catch (Exception ex)
			{
				log.Error(accepted.RemoteEndPoint, ex);
			}
			finally
			{
				inner.Close();
			}
		}

		protected virtual Stream GetWritableStream(IListenSocket listenSocket)
		{
			return new NetworkStream((System.Net.Sockets.Socket) listenSocket.InternalSocket, false);
		}

		/// <summary>
		/// Reads until the blank line that ends the request's header block; the headers keep their
		/// CRLFs.
		/// </summary>
		protected virtual string ReceiveQuery(IListenSocket acceptedSocket, out int receivedByteCount, byte[] buffer)
		{
			StringBuilder query = new StringBuilder();
			receivedByteCount = 0;
			while (query.ToString().IndexOf("\r\n\r\n") < 0)
			{
				int n = acceptedSocket.Receive(buffer, 0, buffer.Length, SocketFlags.None);
				if (n <= 0) break;
				receivedByteCount += n;
				query.Append(Encoding.ASCII.GetString(buffer, 0, n));
			}
			return query.ToString();
		}

		/// <summary>
		/// Writes a status line or any other text as it is.
		/// </summary>
		public static void Send(Stream output, string text)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(text);
			output.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Writes each header with a value; endHeaders adds the blank line that ends them.
		/// </summary>
		public static void SendHeaders(Stream output, NameValueCollection headers, bool endHeaders)
		{
			StringBuilder text = new StringBuilder();
			foreach (string name in headers.AllKeys)
			{
				if (headers[name] != null)
				{
					text.AppendFormat("{0}: {1}\r\n", name, headers[name]);
				}
			}
			if (endHeaders)
			{
				text.Append("Connection: close\r\n\r\n");
			}
			Send(output, text.ToString());
		}

		protected override void DisposeManaged()
		{
			if (Socket != null)
			{
				((System.Net.Sockets.Socket) Socket.InternalSocket).Close();
			}
			base.DisposeManaged();
		}

		/// <summary>
		/// IListenSocket over a plain socket.
		/// </summary>
		private class ListenSocket : IListenSocket
		{
			private System.Net.Sockets.Socket socket;

			public ListenSocket(System.Net.Sockets.Socket socket)
			{
				this.socket = socket;
			}

			public object InternalSocket { get { return socket; } }
			public IListenSocket Accept() { return new ListenSocket(socket.Accept()); }
			public EndPoint RemoteEndPoint { get { return socket.RemoteEndPoint; } }
			public EndPoint LocalEndPoint { get { return socket.LocalEndPoint; } }

			public int Receive(byte[] buffer, int offset, int size, SocketFlags socketFlags)
			{
				return socket.Receive(buffer, offset, size, socketFlags);
			}
		}
	}
}
