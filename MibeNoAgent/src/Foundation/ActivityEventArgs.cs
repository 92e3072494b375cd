using System;

namespace MibeNo.Foundation
{
	/// <summary>
	/// Raised by an activity when it starts, progresses or finishes.
	/// </summary>
	public class ActivityEventArgs : EventArgs
	{
		private Activity sourceActivity;

		public ActivityEventArgs(Activity sourceActivity)
		{
			this.sourceActivity = sourceActivity;
		}

		public Activity SourceActivity
		{
			get { return sourceActivity; }
		}
	}

	/// <summary>
	/// Raised by an activity that failed, with the exception and the context it was given.
	/// </summary>
	public class FailedEventArgs : ActivityEventArgs
	{
		private Exception exception;
		private object[] context;

		public FailedEventArgs(Activity sourceActivity, Exception exception, object[] context)
			: base(sourceActivity)
		{
			this.exception = exception;
			this.context = context;
		}

		public Exception Exception
		{
			get { return exception; }
		}

		public object[] Context
		{
			get { return context; }
		}
	}

	/// <summary>
	/// Progress of a named piece of work: current of total steps (total -1 when unknown) and a
	/// status text.
	/// </summary>
	public class ProgressEventArgs : EventArgs
	{
		private string displayName;
		private string statusString;
		private long current;
		private long total;

		public ProgressEventArgs(string displayName, string statusString, long current, long total)
		{
			this.displayName = displayName;
			this.statusString = statusString;
			this.current = current;
			this.total = total;
		}

		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

		public string StatusString
		{
			get { return statusString; }
		}

		public long Current
		{
			get { return current; }
		}

		public long Total
		{
			get { return total; }
		}
	}
}
