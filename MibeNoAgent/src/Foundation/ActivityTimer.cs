using System;
using System.Xml.Serialization;
using System.ComponentModel;

using log4net;

namespace MibeNo.Foundation
{
	/// <summary>
	/// ActivityTimer
	/// </summary>
	public class ActivityTimer : DisposableBase
	{
		/// <summary>
		/// "hh" is the 12-hour clock with no AM/PM marker, so 01:00 and 13:00 print the same.
		/// </summary>
		public static string TimeFormat = "dd-MM-yy hh:mm:ss.fff";
		
        #region Required Properties

		/// <summary>
		/// MinValue and MaxValue mark "not started" and "not stopped". Elapsed checks the flags
		/// and the start time, and so never subtracts these sentinels.
		/// </summary>
		private DateTime timeStarted = DateTime.MinValue;
		[ReadOnly(true)]
		public DateTime TimeStarted
		{
			get { return timeStarted; }
			set { timeStarted = value; } 
		}

		private DateTime timeStopped = DateTime.MaxValue;
		[ReadOnly(true)]
		public DateTime TimeStopped
		{
			get { return timeStopped; }
			set { timeStopped = value; } 
		}
        
		private string name;
		[XmlAttribute("name"), ReadOnly(true)]
		public virtual string Name
		{
			get { return name; }
			set { name = value; } 
		}

		private bool isActive = false;
		[ReadOnly(true)]
		public bool IsActive
		{
			get { return isActive; }
			set { isActive = value; } 
		}

		private bool isStopped = false;
		[ReadOnly(true)]
		public bool IsStopped
		{
			get { return isStopped; }
			set { isStopped = value; }
		}

        log4net.ILog notifyLog;

        #endregion


		public ActivityTimer(string name, ILog notifyLog, bool timeStartedImmediately)
		{
			this.name = name;
			this.notifyLog = notifyLog;
			if (timeStartedImmediately)
			{
				Start();
			}
		}

		public ActivityTimer(string name, ILog notifyLog) : this(name, notifyLog, true)
        {
        }

        public ActivityTimer() : base()
        {
        }

		public virtual void Start()
		{
			isActive = true;
			isStopped = false;
			timeStarted = DateTime.Now;

			if (notifyLog != null)
			{
				notifyLog.Info(name + " started " + timeStarted.ToString(TimeFormat));
			}
		}

		/// <summary>
		/// Stopped timers give a fixed span. Running timers give the span up to now. Timers that
		/// were never started give zero, even when marked active before they start.
		/// </summary>
		public virtual TimeSpan Elapsed
		{
			get
			{
				if (timeStarted == DateTime.MinValue)
				{
					return TimeSpan.Zero;
				}
				else if (IsStopped)
				{
					return timeStopped - timeStarted;
				}
				else if (IsActive)
				{
					return DateTime.Now - timeStarted;
				}
				else
				{
                    return TimeSpan.Zero;
                }
			}
		}

		/// <summary>
		/// Calling Stop twice moves timeStopped forward. Dispose calls Stop, so a stopped timer
		/// reports twice.
		/// </summary>
		public virtual TimeSpan Stop()
		{
			timeStopped = DateTime.Now;
			isActive = false;
			isStopped = true;
			if (notifyLog != null)
			{
				if (this.Elapsed > TimeSpan.FromSeconds(1))
				{
					notifyLog.Info(
						this.name + " stopped " +
						timeStopped.ToString(TimeFormat) + " (" + Elapsed.ToString () + " elapsed)");
				}
				else
				{
					notifyLog.Info(this.name + " stopped.");
				}
			}
			return Elapsed;
		}
		
		protected override void DisposeManaged()
		{
			try
			{
				Stop();
			}
			finally
			{
                base.DisposeManaged();
			}
		}
	}
}
