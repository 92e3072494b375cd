// Stand-in for the Task Scheduler 1.0 wrapper library (namespace TaskScheduler: ScheduledTasks,
// Task, the trigger list). There is no Task Scheduler under Mono on Linux, so the scheduled tasks
// are the machine's cron jobs: /etc/crontab, /etc/cron.d/* and the user crontabs in
// /var/spool/cron/crontabs/*, one task per job line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace TaskScheduler
{
	[Flags]
	public enum TaskFlags { None = 0 }

	public enum TaskStatus { Ready, NotScheduled }

	/// <summary>One schedule of a task; its text is the cron schedule ("30 2 * * 1", "@daily").</summary>
	public class Trigger
	{
		private readonly string schedule;
		internal Trigger(string schedule) { this.schedule = schedule; }
		public override string ToString() { return schedule; }
	}

	public class TriggerList : ReadOnlyCollectionBase
	{
		internal TriggerList(Trigger trigger) { InnerList.Add(trigger); }
	}

	/// <summary>A cron job: what runs, as whom, and when.</summary>
	public class Task
	{
		public string Name { get; internal set; }
		public string AccountName { get; internal set; }
		public string ApplicationName { get; internal set; }
		public string Parameters { get; internal set; }
		public string Comment { get; internal set; }
		public string Creator { get; internal set; }
		public string WorkingDirectory { get; internal set; }
		public TriggerList Triggers { get; internal set; }
		public TaskStatus Status { get; internal set; }
		public int ExitCode { get { return 0; } }
		public TaskFlags Flags { get { return TaskFlags.None; } }
		public bool Hidden { get { return false; } }
		public short IdleWaitDeadlineMinutes { get { return 0; } }
		public short IdleWaitMinutes { get { return 0; } }
		public TimeSpan MaxRunTime { get { return TimeSpan.Zero; } }
		public bool MaxRunTimeLimited { get { return false; } }
		public DateTime MostRecentRunTime { get { return DateTime.MinValue; } }
		public DateTime NextRunTime { get { return DateTime.MinValue; } }
		public ProcessPriorityClass Priority { get { return ProcessPriorityClass.Normal; } }
	}

	/// <summary>The scheduled tasks of this machine; a task name is "file:line".</summary>
	public class ScheduledTasks
	{
		private const string UserCrontabs = "/var/spool/cron/crontabs";
		private static readonly Regex variable = new Regex(@"^[A-Za-z_][A-Za-z0-9_]*\s*=");

		public string[] GetTaskNames()
		{
			var names = new List<string>();
			foreach (string file in CronFiles())
			{
				string[] lines = ReadLines(file);
				for (int i = 0; i < lines.Length; i++)
					if (Parse(file, lines, i) != null)
						names.Add(file + ":" + (i + 1));
			}
			return names.ToArray();
		}

		/// <summary>Reads the job again; one gone since it was listed throws.</summary>
		public Task OpenTask(string name)
		{
			int colon = name.LastIndexOf(':');
			int line;
			Task task = null;
			if (colon > 0 && int.TryParse(name.Substring(colon + 1), out line) && line > 0
				&& CronFiles().Contains(name.Substring(0, colon)))
			{
				string[] lines = ReadLines(name.Substring(0, colon));
				task = line <= lines.Length ? Parse(name.Substring(0, colon), lines, line - 1) : null;
			}
			if (task == null)
				throw new ArgumentException("No scheduled task " + name, "name");
			// cron starts a job in the user's home directory, and only while a cron daemon runs.
			task.WorkingDirectory = HomeOf(task.AccountName);
			task.Status = CronRunning() ? TaskStatus.Ready : TaskStatus.NotScheduled;
			return task;
		}

		private static IEnumerable<string> CronFiles()
		{
			if (File.Exists("/etc/crontab"))
				yield return "/etc/crontab";
			foreach (string dir in new[] { "/etc/cron.d", UserCrontabs })
			{
				if (!Directory.Exists(dir))
					continue;
				string[] files = Directory.GetFiles(dir);
				Array.Sort(files, StringComparer.Ordinal);
				foreach (string file in files)
					// cron itself skips names with dots, such as package backups.
					if (Path.GetFileName(file).IndexOf('.') < 0)
						yield return file;
			}
		}

		private static string[] ReadLines(string file)
		{
			try { return File.ReadAllLines(file); }
			catch (UnauthorizedAccessException) { return new string[0]; }
		}

		/// <summary>The job on line index, or null for a comment, a blank or a variable line.</summary>
		private static Task Parse(string file, string[] lines, int index)
		{
			string line = lines[index].Trim();
			if (line.Length == 0 || line[0] == '#' || variable.IsMatch(line))
				return null;
			bool userFile = Path.GetDirectoryName(file) == UserCrontabs;
			// The schedule is five fields, or one "@" word; system files then name the user.
			int fields = (line[0] == '@' ? 1 : 5) + (userFile ? 0 : 1);
			string[] parts = Regex.Split(line, @"\s+");
			if (parts.Length <= fields)
				return null;
			string command = Regex.Match(line, @"^(\S+\s+){" + fields + @"}(.*)$").Groups[2].Value;
			int space = command.IndexOfAny(new[] { ' ', '\t' });
			string user = userFile ? Path.GetFileName(file) : parts[fields - 1];
			string comment = index > 0 && lines[index - 1].TrimStart().StartsWith("#")
				? lines[index - 1].TrimStart().TrimStart('#').Trim() : string.Empty;
			return new Task
			{
				Name = file + ":" + (index + 1),
				AccountName = user,
				ApplicationName = space < 0 ? command : command.Substring(0, space),
				Parameters = space < 0 ? string.Empty : command.Substring(space + 1).Trim(),
				Comment = comment,
				Creator = string.Empty,
				Triggers = new TriggerList(new Trigger(string.Join(" ", parts, 0, fields - (userFile ? 0 : 1)))),
			};
		}

		private static string HomeOf(string user)
		{
			foreach (string entry in ReadLines("/etc/passwd"))
			{
				string[] f = entry.Split(':');
				if (f.Length > 5 && f[0] == user)
					return f[5];
			}
			return string.Empty;
		}

		private static bool CronRunning()
		{
			foreach (string dir in Directory.GetDirectories("/proc"))
			{
				try
				{
					string comm = File.ReadAllText(Path.Combine(dir, "comm")).Trim();
					if (comm == "cron" || comm == "crond")
						return true;
				}
				catch (Exception) { }
			}
			return false;
		}
	}
}
