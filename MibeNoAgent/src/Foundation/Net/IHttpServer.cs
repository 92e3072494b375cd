using System;

namespace MibeNo.Foundation.Net
{
	/// <summary>
	///  Defines an interface for a Http Server instance.
	/// </summary>
	public interface IHttpServer : IDisposable
	{
		/// <summary>
		/// Resolver the server consults for incoming queries; settable so it can be swapped before
		/// Start.
		/// </summary>
		IHttpQueryResolver HttpQueryResolver
		{
			get;
			set;
		}
		HttpServerSettings Settings
		{
			get;
			set;
		}

		void Start();
		event EventHandler Started;
	}
}
