using System;

namespace MibeNo.Framework
{
	/// <summary>
	/// Implementer will raise notifications on Progress
	/// </summary>
	public interface IProgressSource
	{
		/// <summary>
		/// Plain EventHandler, so listeners receive no progress amount in the arguments.
		/// </summary>
		event EventHandler Progress;
	}
}
