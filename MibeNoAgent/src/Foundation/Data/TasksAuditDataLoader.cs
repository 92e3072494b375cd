using System;
using System.Data;
using MibeNo.Framework;

namespace MibeNo.Foundation.Data
{
	/// <summary>
	/// TasksAuditDataLoader tries to load FirstResponse TaskItem audit information from an xml file produced by
	/// FirstResponse into a DataTable object.
	/// </summary>
	public class TasksAuditDataLoader : XmlDataLoaderBase
	{
		/// <summary>
		/// Creates a TasksAuditDataLoader instance that will load FirstResponse 
		/// <see cref="TaskItem" /> audit information and map the
		/// TaskItem xml elements to DataTable columns with Names and DataTypes.
		/// </summary>
        public TasksAuditDataLoader() : base("w32tasks", typeof(TaskItem), "TaskList", "TaskItem") { }

		/// <summary>
		/// Configures the schema of the Tasks DataTable using a subset of
		/// the audit information from the current FirstResponse TaskItem,
		/// which is identified by <see cref="XmlDataLoaderBase.InnerElementName" />.
		/// </summary>
		/// <param name="table">DataTable to configure.</param>
		/// <returns><see cref="XmlReadMode.IgnoreSchema" /></returns>
        public override XmlReadMode CreateSchema(DataTable table)
        {
            // The table takes the auditor identifier ("w32tasks") as its name.
            table.TableName = Auditor;
            // Idle and run-time values are kept as strings, not numbers; Hidden and
            // MaxRunTimeLimited are kept as bools.
            table.Columns.AddRange(
                new DataColumn[] { 
                    GetDataColumn("Entity", typeof(TaskItem), true), 
                    GetDataColumn("EntityId", typeof(string), true), 
                    GetDataColumn("EntityCreated", typeof(DateTime), true), 
                    GetDataColumn("Name", typeof(string), "Name"), 
                    GetDataColumn("Creator", typeof(string), "Creator"), 
                    GetDataColumn("ApplicationName", typeof(string), "Application"), 
                    GetDataColumn("Parameters", typeof(string), "Parameters"), 
                    GetDataColumn("WorkingDir", typeof(string), "Working Directory"), 
                    GetDataColumn("AccountName", typeof(string), "Account"), 
                    GetDataColumn("ExitCode", typeof(int), "Exit Code"), 
                    GetDataColumn("Hidden", typeof(bool), "Hidden"), 
                    GetDataColumn("Status", typeof(string), "Status"), 
                    GetDataColumn("IdleWaitDeadlineMinutes", typeof(string), "Idle Deadline (minutes)"), 
                    GetDataColumn("IdleWaitMinutes", typeof(string), "Idle (minutes)"), 
                    GetDataColumn("MaxRunTime", typeof(string), "Max Run Time"), 
                    GetDataColumn("MaxRunTimeLimited", typeof(bool), "Limited Run Time"), 
                    GetDataColumn("MostRecentRunTime", typeof(DateTime), "Most Recent Run"), 
                    GetDataColumn("NextRunTime", typeof(DateTime), "Next Run"), 
                    GetDataColumn("Priority", typeof(string), "Priority"), 
                    GetDataColumn("Triggers", typeof(string), "Triggers"), 
                    GetDataColumn("Comment", typeof(string), "Comment"), 
                    GetDataColumn("Flags", typeof(string), "Flags"), 
                    GetDataColumn("WorkItemData", typeof(string), "Work Item Data")
                }
                );
            // Only free-text columns get substring filters; status, times and flags have none.
            table.Columns["Name"].ExtendedProperties["filter"] = "[Name] LIKE '*{0}*'";
            table.Columns["Creator"].ExtendedProperties["filter"] = "[Creator] LIKE '*{0}*'";
            table.Columns["ApplicationName"].ExtendedProperties["filter"] = "[ApplicationName] LIKE '*{0}*'";
            table.Columns["Parameters"].ExtendedProperties["filter"] = "[Parameters] LIKE '*{0}*'";
            table.Columns["WorkingDir"].ExtendedProperties["filter"] = "[WorkingDir] LIKE '*{0}*'";
            table.Columns["AccountName"].ExtendedProperties["filter"] = "[AccountName] LIKE '*{0}*'";
            table.Columns["Comment"].ExtendedProperties["filter"] = "[Comment] LIKE '*{0}*'";
            // IgnoreSchema keeps the columns defined above and skips any schema in the XML.
            return XmlReadMode.IgnoreSchema;
        }

		/// <summary>
		/// Adds a new DataRow to the Tasks table with a subset of the Audit information
		/// available from the provided TaskItem instance.
		/// </summary>
		/// <param name="table">Table to add the new DataRow to.</param>
		/// <param name="dataItem">TaskItem from which to extract the data for the Row.</param>
		/// <returns>Task data row configured with basic audit information.</returns>
		public override DataRow LoadDataRow(DataTable table, object dataItem)
		{
			TaskItem item = (TaskItem) dataItem;
            // WorkingDirectory fills the WorkingDir column; positions must match the column order
            // in CreateSchema.
            return table.LoadDataRow(
                new object[] { 
                    item, item.EntityId, item.EntityCreated, item.Name, item.Creator, item.ApplicationName, 
                    item.Parameters, item.WorkingDirectory, item.AccountName, item.ExitCode, item.Hidden, 
                    item.Status, item.IdleWaitDeadlineMinutes, item.IdleWaitMinutes, item.MaxRunTime, 
                    item.MaxRunTimeLimited, item.MostRecentRunTime, item.NextRunTime, item.Priority, 
                    item.Triggers, item.Comment, item.Flags, item.WorkItemData
                }, true);
		}
	}
}
