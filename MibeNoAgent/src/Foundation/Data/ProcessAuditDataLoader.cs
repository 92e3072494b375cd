/*
 * Turns the process list of a "w32processes" audit file into table rows. The shared loader reads
 * each ProcessItem element inside ProcessList and passes it to LoadDataRow, after CreateSchema has
 * built the columns. The pid column holds int values and the three times hold long values, so
 * these columns take no text filter.
 */
using System;
using System.Data;
using MibeNo.Framework;

namespace MibeNo.Foundation.Data
{
	/// <summary>
	/// Loads the ProcessItem elements of a "w32processes" audit file into a DataTable.
	/// </summary>
	public class ProcessAuditDataLoader : XmlDataLoaderBase
	{
		public ProcessAuditDataLoader() : base("w32processes", typeof(ProcessItem), "ProcessList", "ProcessItem") {}

        public override XmlReadMode CreateSchema(DataTable table)
        {
            table.TableName = Auditor;
            // The start time stays text: the auditor writes either the host's own date text or
            // "{error message}". The three durations are whole seconds.
            table.Columns.AddRange(
                new DataColumn[] { 
                    GetDataColumn("Entity", typeof(ProcessItem), true), 
                    GetDataColumn("EntityId", typeof(string), true), 
                    GetDataColumn("EntityCreated", typeof(DateTime), true), 
                    GetDataColumn("pid", typeof(int), "PID"), 
                    GetDataColumn("path", typeof(string), "Image Path"), 
                    GetDataColumn("name", typeof(string), "Name"), 
                    GetDataColumn("arguments", typeof(string), "Arguments"), 
                    GetDataColumn("startTime", typeof(string), "Start Time (Host Time)"), 
                    GetDataColumn("kernelTime", typeof(long), "Kernel Time"), 
                    GetDataColumn("userTime", typeof(long), "User Time"), 
                    GetDataColumn("elapsedTime", typeof(long), "Elapsed Time")
                }
                );
            // Only path, name and arguments get a LIKE pattern, and each matches the search text
            // anywhere in the value. For example, exe gives [name] LIKE '*exe*'.
            table.Columns["path"].ExtendedProperties["filter"] = "[path] LIKE '*{0}*'";
            table.Columns["name"].ExtendedProperties["filter"] = "[name] LIKE '*{0}*'";
            table.Columns["arguments"].ExtendedProperties["filter"] = "[arguments] LIKE '*{0}*'";
            return XmlReadMode.IgnoreSchema;
        }

		public override DataRow LoadDataRow(DataTable table, object dataItem)
		{
			ProcessItem item = (ProcessItem) dataItem;
            // The values must keep the eleven columns' order and types. A value that the column's
            // type cannot take makes the row fail to load.
            return table.LoadDataRow(
                new object[] { 
                    item, item.EntityId, item.EntityCreated, item.pid, item.path, item.name,
                    item.arguments, item.startTime, item.kernelTime, item.userTime, item.elapsedTime
                }, true);
		}
	}
}
