/*
 * Describes the fifteen columns of the event log table and turns each parsed event into a row.
 * LoadDataRow fills values by position, so adding or moving a column needs the same change in its
 * value array. The Entity column keeps the whole event object.
 */
using System;
using System.Data;
using MibeNo.Framework;

namespace MibeNo.Foundation.Data
{
	/// <summary>
	/// Loads the EventLogItem elements of a "w32eventlogs" audit file into a DataTable.
	/// </summary>
	public class EventLogAuditDataLoader : XmlDataLoaderBase
	{
		public EventLogAuditDataLoader() : base("w32eventlogs", typeof(EventLogItem), "EventList", "EventLogItem") {}

        public override XmlReadMode CreateSchema(DataTable table)
        {
            table.TableName = Auditor;
            // The numbers and the two times ("s" pattern text in the file) become typed columns,
            // so they sort as numbers and dates and take the grid's time format.
            table.Columns.AddRange(
                new DataColumn[] { 
                    GetDataColumn("Entity", typeof(EventLogItem), true), 
                    GetDataColumn("EntityId", typeof(string), true), 
                    GetDataColumn("EntityCreated", typeof(DateTime), true), 
                    GetDataColumn("source", typeof(string), "Source"), 
                    GetDataColumn("category", typeof(string), "Category"), 
                    GetDataColumn("categoryNum", typeof(int), "Category Number"), 
                    GetDataColumn("EID", typeof(int), "Event ID"), 
                    GetDataColumn("index", typeof(int), "Index"), 
                    GetDataColumn("machine", typeof(string), "Machine"), 
                    GetDataColumn("message", typeof(string), "Message"), 
                    GetDataColumn("genTime", typeof(DateTime), "Time Generated (Host Time)"), 
                    GetDataColumn("writeTime", typeof(DateTime), "Time Written (Host Time)"), 
                    GetDataColumn("user", typeof(string), "User"), 
                    GetDataColumn("type", typeof(string), "Type"), 
                    GetDataColumn("log", typeof(string), "Log")
                }
                );
            // Text columns get a contains filter, a format string with {0} for the searched text;
            // categoryNum and index get none, so they cannot be filtered.
            table.Columns["source"].ExtendedProperties["filter"] = "[source] LIKE '*{0}*'";
            table.Columns["category"].ExtendedProperties["filter"] = "[category] LIKE '*{0}*'";
            // LIKE needs text, so the event id is converted to a string first: searching 46
            // matches 4624 and 4647 alike.
            table.Columns["EID"].ExtendedProperties["filter"] = "CONVERT([EID],'System.String') LIKE '*{0}*'";
            table.Columns["machine"].ExtendedProperties["filter"] = "[machine] LIKE '*{0}*'";
            table.Columns["message"].ExtendedProperties["filter"] = "[message] LIKE '*{0}*'";
            table.Columns["user"].ExtendedProperties["filter"] = "[user] LIKE '*{0}*'";
            table.Columns["type"].ExtendedProperties["filter"] = "[type] LIKE '*{0}*'";
            table.Columns["log"].ExtendedProperties["filter"] = "[log] LIKE '*{0}*'";
            // The returned mode is IgnoreSchema, which tells an XML read to skip any inline schema
            // and keep the columns built here.
            return XmlReadMode.IgnoreSchema;
        }

		public override DataRow LoadDataRow(DataTable table, object dataItem)
		{
			EventLogItem item = (EventLogItem) dataItem;
            // Values follow the column order exactly: categoryNum, EID and index fill int columns,
            // and genTime and writeTime fill DateTime columns. Passing true accepts the row as
            // unchanged.
            return table.LoadDataRow(
                new object[] { 
                    item, item.EntityId, item.EntityCreated, item.source, item.category, item.categoryNum,
                    item.EID, item.index, item.machine, item.message, item.genTime, item.writeTime,
                    item.user, item.type, item.log
                }, true);
		}
	}
}
