/*
 * Declares two networking contracts: one resolves an HTTP query into an output stream, and one is
 * a listening socket.
 */
namespace MibeNo.Foundation.Net
{
	using System.IO;
	using System.Net;

	public interface IHttpQueryResolver
	{
		int Resolve(string query, Stream output);
	}

	public interface IListenSocket
	{
		object InternalSocket{get;}
		IListenSocket Accept();
		EndPoint RemoteEndPoint{get;}
		EndPoint LocalEndPoint{get;}
		int Receive(byte[] buffer, int offset, int size, System.Net.Sockets.SocketFlags socketFlags);
	}
}
