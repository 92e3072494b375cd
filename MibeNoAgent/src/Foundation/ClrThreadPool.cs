namespace MibeNo.Foundation
{
	using System;
	using System.Threading;
	using System.Collections;
	using log4net;

	/// <summary>
	/// The common language runtime queues its own thread pool in
	///  System.Threading.ThreadPool.QueueUserWorkItem.  This class
	/// exists to support testing of the implementation of
	/// LongRunningThreadPool.
	/// </summary>
	public class ClrThreadPool : IThreadPool
	{
		public ClrThreadPool()
		{
		}

		/// <summary>
		/// Queue the specified waitCallback as a work item to execute.
		/// </summary>
		/// <param name="waitCallback"></param>
		public void QueueUserWorkItem(WaitCallback callback)
		{
			// QueueUserWorkItem reports failure through its return value. That value is turned
			// into an exception so this class matches how callers expect the pool to fail.
			bool failed = !ThreadPool.QueueUserWorkItem(callback);
			if (failed)
			{
				throw new Exception(
					"Failed to queue user work item");
			}
		}

		/// <summary>
		/// Queue the specified waitCallback as a work item to execute.
		/// </summary>
		/// <param name="waitCallback"></param>
		/// <param name="state"></param>
		public void QueueUserWorkItem(WaitCallback callback, object state)
		{
			bool failed = !ThreadPool.QueueUserWorkItem(callback, state);
			if(failed)
			{
				throw new Exception(
					"Failed to queue user work item");
			}
		}
	}
}
