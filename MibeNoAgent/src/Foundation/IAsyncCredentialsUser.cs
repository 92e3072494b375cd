/*
 * Implementers expose one CredentialRequested event that carries plain EventArgs.
 */
using System;

namespace MibeNo.Foundation
{
	public interface IAsyncCredentialsUser
	{
		event EventHandler	CredentialRequested;
	}
}
