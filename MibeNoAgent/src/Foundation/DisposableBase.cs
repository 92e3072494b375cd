using System;

namespace MibeNo.Foundation
{
	/// <summary>
	/// Base of the classes that hold resources: Dispose releases them once, through
	/// <see cref="DisposeManaged"/>.
	/// </summary>
	public abstract class DisposableBase : IDisposable
	{
		private bool disposed;

		/// <summary>
		/// Releases the managed resources; a second call does nothing.
		/// </summary>
		public void Dispose()
		{
			if (disposed) return;
			disposed = true;
			DisposeManaged();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Overridden to release managed resources; an override calls the base last.
		/// </summary>
		protected virtual void DisposeManaged()
		{
		}
	}
}
