/*
 * Adds progress reporting and lifecycle events to the timing base. Start and Stop run the timer
 * and then raise Started and Finished. Fail marks the activity and raises Failed, and setting
 * CurrentStep or TotalSteps goes through Update, which raises Progress with an ActivityEventArgs
 * for this instance. Each event is raised on the calling thread and is skipped when it has no
 * subscribers.
 */
using System;
using System.Xml.Serialization;
using System.Reflection;
using System.ComponentModel;

using log4net;

using MibeNo.Framework;

namespace MibeNo.Foundation
{
    /// <summary>
    /// Base class for work.
    /// </summary>
    public class Activity : ActivityTimer, IProgressSource
	{
		#region Members
		
		private string displayName;

		/// <summary>
		/// User friendly string used on progress report dialogs.
		/// </summary>
        [XmlAttribute("displayName")]
        public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; } 
		}

		private bool isFailed = false;
		[ReadOnly(true)]
		public virtual bool IsFailed
		{
			get { return isFailed; }
			set { isFailed = value; } 
		}
		
		#endregion

		#region Events

		public event EventHandler Progress;
		public event EventHandler Started;
		public event EventHandler Finished;
		public event EventHandler Failed;

		protected virtual void OnProgress(EventArgs e)
		{
			if (Progress != null)
			{
				Progress(this, e);
			}
		}

		/// <summary>
		/// Sets both counters through their fields rather than the properties, so one call raises
		/// Progress once. For example, Update(name, 3, 10) reports step 3 of 10.
		/// </summary>
		public virtual void Update(string displayName, long current, long total)
		{
			this.currentStep = current;
			this.totalSteps = total;
			if (Progress != null)
			{
				Progress(this, new ActivityEventArgs(this));
			}
		}


		public override void Start()
		{
			base.Start();

			if (Started != null)
			{
				Started(this, new ActivityEventArgs(this));
			}
		}

		public override TimeSpan Stop()
		{
			TimeSpan result = base.Stop();

			if (Finished != null)
			{
				Finished(this, new ActivityEventArgs(this));
			}

			return result;
		}
		
		/// <summary>
		/// Only sets the flag and raises the event; the timer is not stopped. Handlers get
		/// FailedEventArgs carrying the exception and any extra context objects.
		/// </summary>
		public virtual void Fail(Exception ex, params object[] context)
		{
			this.isFailed = true;

			if (Failed != null)
			{
				FailedEventArgs args = new FailedEventArgs(this, ex, context);
				Failed(this, args);
			}
		}

		#endregion

        #region Logging

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        #endregion

        /// <summary>
		/// Represents the number of steps (thus ammount of time) this has taken
		/// or will take.
		/// </summary>
		private long currentStep = 1;
		[ReadOnly(true)]
		public long CurrentStep
		{
			get { return currentStep; }
			// Every assignment raises Progress through Update, even when the value has not
			// changed.
			set 
			{ 
				currentStep = value;
				Update(displayName, currentStep, totalSteps);
			} 
		}

		private long totalSteps = -1;
		[ReadOnly(true)]
		public long TotalSteps
		{
			get { return totalSteps; }
			set
			{ 
				totalSteps = value;
				Update(displayName, currentStep, totalSteps);
			} 
		}
		
		/// <summary>
		/// Passes false, so the timer does not start here; timing begins when Start is called.
		/// </summary>
		public Activity(string name, ILog targetLog) : base(name, targetLog, false)
		{
		}
		
		public Activity()
		{
		}

		public Activity(string name) : this(name, log)
		{
		}
	}
}
