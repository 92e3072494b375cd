/*
 * Runs a unit of work in a fixed order. Start records the context, marks the command active, and
 * either queues Execute on the thread pool or calls it directly. Execute starts the timer, runs
 * the subclass's BeforeExecute check and its InnerExecute work, and then stops. StatusString moves
 * from "Never Run" to "Executing", and then to "Finished" or to "Failed: " plus the message; a
 * failure also raises Failed and rethrows. A disabled command returns from Start without running.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Xml.Serialization;

using log4net;

using MibeNo.Framework;

namespace MibeNo.Foundation
{
    /// <summary>
    /// Command Support
    /// </summary>
    public abstract class Command : Activity
    {
        #region Logging

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Members

        private object context;

        private string statusString = "Never Run";
        public string StatusString
        {
            get { return statusString; }
            set { statusString = value; }
        }

        /// <summary>
        /// A new GUID per instance, so two separately created commands are unequal unless Uid is
        /// assigned.
        /// </summary>
        private string uid = Guid.NewGuid().ToString();

        #endregion

        #region Constructors

        public Command()
            : base()
        {
        }

        public Command(string name, string displayName)
            : base(name)
        {
            DisplayName = displayName;
        }

        #endregion

        public string Uid
        {
            get { return uid; }
            set { uid = value; }
        }

        #region IDisposable Members

        protected override void DisposeManaged()
        {
            base.DisposeManaged();
        }

        #endregion

        #region Execution


        protected abstract void BeforeExecute();
        protected abstract void InnerExecute();
        private IThreadPool threadPool = new ClrThreadPool();


        [XmlIgnore, Browsable(false)]
        public IThreadPool ThreadPool
        {
            get { return threadPool; }
            set { threadPool = value; }
        }

        /// <summary>
        /// Runs BeforeExecute as a dry check and turns any exception into false. The same check
        /// runs again when the command executes.
        /// </summary>
        public bool CanExecute
        {
            get
            {
                try
                {
                    BeforeExecute();
                    return true;
                }
                catch (Exception ex)
                {
                    log.Debug("BeforeExecute failed", ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// The parameterless Start uses the stored Context on a worker thread. The synchronous path
        /// needs Start(false) or Start(context, false).
        /// </summary>
        public override void Start()
        {
            Start(context, true);
        }

        public virtual void Start(bool useWorkerThread)
        {
            Start(context, useWorkerThread);
        }

		private bool isEnabled = true;
		
        public virtual void Start(object context, bool useWorkerThread)
        {
			if (!IsEnabled)
			{
				log.Debug(string.Format("Skipping {0}({1}) it is not enabled", this.Name, this.uid));
				return;
			}

			this.context = context;
            try
            {
                // The flag and status are set before queuing, so a queued command already reports
                // Executing while it waits.
                IsActive = true;
                statusString = "Executing";
                if (useWorkerThread)
                {
                    this.threadPool.QueueUserWorkItem(Execute, this.context);
                }
                else
                {
                    Execute(this.context);
                }
            } 
            catch (Exception ex)
            {
                log.Error(this.DisplayName, ex);
                throw;
            }
        }

        [Browsable(false)]
        public object Context
        {
            get { return this.context; }
            set { this.context = value; }
        }

        protected virtual void Execute(object context)
        {
            try
            {
                this.context = context;
                // base.Start resolves to Activity.Start, which starts the timer and raises
                // Started. Calling this class's Start here would re-enter Start(context,
                // useWorkerThread) instead.
                base.Start();
                BeforeExecute();
                InnerExecute();
                // This is the override below, so the status becomes "Finished" before the timer
                // stops and Finished is raised.
                Stop();
            }
            catch (Exception ex)
            {
                log.Debug(this.Name, ex);
                statusString = "Failed: " + ex.Message;
                // Stop is not reached on this path, so IsActive stays true after the failure.
                Fail(ex);
                throw;
            }
        }

		public virtual bool IsEnabled
		{
			get { return this.isEnabled; }
			set { this.isEnabled = value; }
		}

        #endregion

        public override TimeSpan Stop()
        {
            statusString = "Finished";
            return base.Stop();
        }
        #region Equality

        public override bool Equals(object obj)
        {
            Command c = obj as Command;
            if (c == null)
            {
                return false;
            }

            return ((uid == c.uid) &&
                    (DisplayName == c.DisplayName) &&
                    (Name == c.Name));
        }

        /// <summary>
        /// Hashes only uid. Objects that are Equal share a uid, so equal commands always get equal
        /// hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return this.uid.GetHashCode();
        }
        #endregion
    }

    #region CommandException

    /// <summary>
    /// Names the command that could not run. Script throws it when a child's CanExecute check
    /// returns false.
    /// </summary>
    public class CommandException : Exception
    {
        #region Required Properties

        private Command command;
        public Command Command
        {
            get { return command; }
            set { command = value; }
        }

        #endregion

        public CommandException(Command command, string message) : base(message)
        {
            this.command = command;
        }
        
        public CommandException(Command command, string message, Exception ex) : base(message, ex)
        {
            this.command = command;
        }
    }

    #endregion
}
