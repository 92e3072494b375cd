/*
 * Holds one scheduled task entry, mixing typed values with text: the minute counts and exit code
 * are ints, Hidden and MaxRunTimeLimited are bools, MaxRunTime is a TimeSpan and the two run times
 * are DateTimes, while the rest are strings. Unset values keep their defaults, so an unset run
 * time reads as DateTime.MinValue, an unset exit code as 0 and unset bools as false, which cannot
 * be told apart here from values that were set.
 */
using System;

namespace MibeNo.Framework
{
	/// <summary>
	/// Summary description for FirstResponse.Framework.TaskItem.
	/// </summary>
	public class TaskItem : EntityBase
	{
		public TaskItem()
		{
			
		}

		private string accountName;
		public string AccountName
		{
			get{ return accountName;}
			set{ accountName = value;}
		}

		private string applicationName;
		public string ApplicationName
		{
			get{ return applicationName;}
			set{ applicationName = value;}
		}

		private string comment;
		public string Comment
		{
			get{ return comment;}
			set{ comment = value;}
		}

		private string creator;
		public string Creator
		{
			get{ return creator;}
			set{ creator = value;}
		}

		private int exitCode;
		public int ExitCode
		{
			get{ return exitCode;}
			set{ exitCode = value;}
		}

		/// <summary>
		/// Flags is a string here, unlike FlagAttributeItem's integer value, so no bit tests can be
		/// made on it without parsing.
		/// </summary>
		private string flags;
		public string Flags
		{
			get{ return flags;}
			set{ flags = value;}
		}

		private bool hidden;
		public bool Hidden
		{
			get{ return hidden;}
			set{ hidden = value;}
		}

		private int idleWaitDeadlineMinutes;
		public int IdleWaitDeadlineMinutes
		{
			get{ return idleWaitDeadlineMinutes;}
			set{ idleWaitDeadlineMinutes = value;}
		}

		private int idleWaitMinutes;
		public int IdleWaitMinutes
		{
			get{ return idleWaitMinutes;}
			set{ idleWaitMinutes = value;}
		}

		private TimeSpan maxRunTime;
		public TimeSpan MaxRunTime
		{
			get{ return maxRunTime;}
			set{ maxRunTime = value;}
		}

		/// <summary>
		/// Stored apart from MaxRunTime; nothing here ties them, so a nonzero MaxRunTime with this
		/// false is kept as given.
		/// </summary>
		private bool maxRunTimeLimited;
		public bool MaxRunTimeLimited
		{
			get{ return maxRunTimeLimited;}
			set{ maxRunTimeLimited = value;}
		}

		/// <summary>
		/// A DateTime with no Kind set here; its time zone depends on whoever assigns it.
		/// </summary>
		private DateTime mostRecentRunTime;
		public DateTime MostRecentRunTime
		{
			get{ return mostRecentRunTime;}
			set{ mostRecentRunTime = value;}
		}

		private string name;
		public string Name
		{
			get{ return name;}
			set{ name = value;}
		}

		private DateTime nextRunTime;
		public DateTime NextRunTime
		{
			get{ return nextRunTime;}
			set{ nextRunTime = value;}
		}

		private string parameters;
		public string Parameters
		{
			get{ return parameters;}
			set{ parameters = value;}
		}

		private string priority;
		public string Priority
		{
			get{ return priority;}
			set{ priority = value;}
		}

		private string status;
		public string Status
		{
			get{ return status;}
			set{ status = value;}
		}

		private string workItemData;
		public string WorkItemData
		{
			get{ return workItemData;}
			set{ workItemData = value;}
		}

		/// <summary>
		/// Triggers are held as one string rather than a list.
		/// </summary>
		private string triggers;
		public string Triggers
		{
			get{ return triggers;}
			set{ triggers = value;}
		}

		private string workingDirectory;
		public string WorkingDirectory
		{
			get{ return workingDirectory;}
			set{ workingDirectory = value;}
		}
	}//end class TaskItem
}//end namespace FirstResponse.Framework
