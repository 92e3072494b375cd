namespace MibeNo.Foundation
{
	using System;
	using System.Threading;
	using System.Collections;
	using System.Reflection;
	using System.Text;
	using log4net;

	/// <summary>
	/// The standard CLR ThreadPool is not suitable for the execution of
	/// long-running blocking tasks, i.e., one's where a WaitHandle might be
	/// signaled by another thread.  It uses the process' CLR ThreadPool and
	/// each process only gets 25 threads in the pool.  With 25 such tasks queued,
	/// the CLR ThreadPool will stop executing queued work items until the
	/// long-running blocking task is finished.
	///
	/// LongRunningThreadPool let's you specify how many threads to use
	/// for executing work items, and each thread executes a continual loop
	/// that tries to dequeue a new work item if the previous one finishes its
	/// execution.
	/// </summary>
	public class LongRunningThreadPool : DisposableBase, IThreadPool
	{
		/// <summary>
		/// The internal class used by the LongRunningThreadPool to track the identity of the
		/// state, the callback, the identity of the item and any executed events for a work item.
		/// </summary>
		public class WorkItem 
		{
			public WorkItem()
			{
				// nextId is static and is incremented without a lock, so work items created at the
				// same time on different threads can receive the same Id.
				long newId = nextId;
				nextId++;
				id = newId;
			}

			public long Id
			{
				get
				{
					return id;
				}
				set
				{
					id = value;
				}
			}
			public event EventHandler Executed;

			public object State
			{
				get
				{
					return state;
				}
				set
				{
					state = value;
				}
			}


			public WaitCallback Callback
			{
				get
				{
					return callback;
				}
				set
				{
					callback = value;
				}
			}


			public void Execute()
			{
				try
				{
					callback(State);
				}
				catch(Exception e)
				{
					log.Error(e);
				}
				finally
				{
					// Executed is raised in the finally block, even when the callback throws, so
					// the pool always re-signals stateChanged and workers go back to check the
					// queue.
					if(Executed != null) Executed(this, EventArgs.Empty);
				}
			}

			public override string ToString()
			{
				StringBuilder resultElements = new StringBuilder();
				if (State != null)
					return Convert.ToString(State);
				resultElements.AppendFormat("({0})", Id);
				if (Callback != null)
					resultElements.AppendFormat(":{0}", Callback.Method.Name);
				return resultElements.ToString();
			}

			private static long nextId = 0;
			private long id;
			private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
			private object state;
			private WaitCallback callback;
		}


		#region Properties

		/// <summary>
		/// The work items waiting to be executed.
		/// </summary>
		public ICollection WorkItems
		{
			get
			{
				return workItems;
			}
		}


		/// <summary>
		/// The work items currently being executed.
		/// </summary>
		public ICollection ActiveWorkItems
		{
			get
			{
				return activeWorkItems;
			}
		}


		/// <summary>
		/// The maximum number of threads used to execute user work items.
		/// </summary>
		public int MaxThreads
		{
			get
			{
				return maxThreads;
			}
			set 
			{
				maxThreads = value;
			}
		}


		public ThreadPriority DefaultThreadPriority
		{
			get
			{
				return defaultThreadPriority;
			}
			set
			{
				defaultThreadPriority = value;
			}
		}


		public bool WorkerThreadsAreBackground
		{
			get
			{
				return workerThreadsAreBackground;
			}
			set
			{
				workerThreadsAreBackground = value;
			}
		}


		public TimeSpan StopWaitTime
		{
			get
			{
				return stopWaitTime;
			}
			set
			{
				stopWaitTime = value;
			}
		}
		#endregion Properties


		/// <summary>
		/// Queue the specified waitCallback as a work item to execute.
		/// </summary>
		/// <param name="waitCallback"></param>
		public void QueueUserWorkItem(WaitCallback callback)
		{
			QueueUserWorkItem(callback, null);
		}

		/// <summary>
		/// Expand the underlying thread pool.
		/// </summary>
		protected virtual void UpdateThreadPool()
		{
			// Only one thread is added per queued item until maxThreads is reached. The thread
			// list is read and changed without a lock, so concurrent callers may both see the same
			// count.
			int workerNumber = threads.Count;
			bool stillExpandingPool = workerNumber < maxThreads;
			if(stillExpandingPool)
			{
				// Threads are started here and never at construction, so a pool that never
				// receives work creates no threads. DefaultThreadPriority is not applied to these
				// threads.
				Thread thread = new Thread(ExecuteWorkItemProc);
				thread.Name = string.Format("{0} worker {1}", GetType().Name, workerNumber);
				thread.IsBackground = workerThreadsAreBackground;
				threads.Add(thread);
				thread.Start();
			}
		}

		/// <summary>
		/// Queue the specified waitCallback as a work item to execute.
		/// </summary>
		/// <param name="waitCallback"></param>
		/// <param name="state"></param>
		public void QueueUserWorkItem(WaitCallback callback, object state)
		{
			// Do we need to add more threads to this pool?
			UpdateThreadPool();

			// queue the work
			WorkItem workItem = new WorkItem();
			workItem.State = state;
			workItem.Callback = callback;

			lock(workItems.SyncRoot)
			{
				workItems.Enqueue(workItem);
			}

			if (log.IsDebugEnabled) log.DebugFormat("Queued {0}", workItem);

			// signal that a new worker item has arrived
			stateChanged.Set();
		}


		/// <summary>
		/// Executes like a windows thread proc, waiting for something to do, pulling a work thing out
		/// of the list and potentially executing it.
		/// </summary>
		private void ExecuteWorkItemProc()
		{
			// stateChanged is a manual-reset event, so one Set wakes every waiting worker. The
			// workers then compete for the queue, and those that find it empty go back to waiting.
			while (stateChanged.WaitOne())
			{
				// should we shut this thing down?
				bool stopping = this.stopping.WaitOne(0, true);
				if (stopping)
				{
					log.Debug("Stopping");
					return;
				}

				// any work to do?
				stateChanged.Reset();
				WorkItem workItem = null;

				lock(workItems.SyncRoot)
				{
					if (workItems.Count == 0)
					{
						log.Debug("No new work items, waiting.");
						continue;
					}

					workItem = (WorkItem) workItems.Dequeue();
				}

				if (workItem == null)
				{
					log.Warn("Dequeued null WorkItem");
					continue;
				}

				lock(activeWorkItems.SyncRoot)
				{
					activeWorkItems.Add(workItem);
				}

				try
				{
					// Completion re-signals the event, so another worker rechecks the queue after
					// this item finishes, which covers items that were enqueued while all workers
					// were busy.
					workItem.Executed += new EventHandler(workItem_Executed);
					if (log.IsDebugEnabled) log.DebugFormat("Starting work item {0}", workItem);
					workItem.Execute();
				}
				catch(Exception e)
				{
					log.Warn(workItem, e);
				}
				finally
				{
					lock(activeWorkItems.SyncRoot)
					{
						activeWorkItems.Remove(workItem);
					}
				}
			}
		}
		
		/// <summary>
		/// Cleanup any threads and resources held by this object.
		/// </summary>
		protected override void DisposeManaged()
		{
			try
			{
				// stopping is set before stateChanged, so every worker that wakes sees the stop
				// request and returns.
				stopping.Set();
				stateChanged.Set();

				foreach(Thread thread in threads)
				{
					if (thread==null) continue;
					if (!thread.IsAlive) continue;
					log.DebugFormat("Joining thread \"{0}\"", thread.Name);
					// Each thread gets up to stopWaitTime, 1 second by default, so a pool of 5
					// stuck threads delays disposal by about 5 seconds before the aborts.
					if (!thread.Join(stopWaitTime))
					{
						log.WarnFormat(
							"Thread \"{0}\" failed shutdown, aborting",
							thread.Name);
						thread.Abort();
					}
				}

				threads.Clear();
			}
			finally
			{
				base.DisposeManaged();
			}
		}


		#region Event Handlers
		private void workItem_Executed(object sender, EventArgs e)
		{
			stateChanged.Set();
		}
		#endregion Event Handlers

		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private Queue workItems = new Queue();
		private ArrayList activeWorkItems = new ArrayList();
		private ArrayList threads = new ArrayList();
		private ManualResetEvent stopping = new ManualResetEvent(false);
		private ManualResetEvent stateChanged = new ManualResetEvent(false);
		private int maxThreads = 5;
		private ThreadPriority defaultThreadPriority = ThreadPriority.Normal;
		/// <summary>
		/// With foreground threads the default, undisposed workers keep the process alive.
		/// </summary>
		private bool workerThreadsAreBackground = false;
		private TimeSpan stopWaitTime = TimeSpan.FromSeconds(1);
	}
}
