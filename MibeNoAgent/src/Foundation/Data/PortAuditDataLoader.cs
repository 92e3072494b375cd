/*
 * Turns the port list of a "w32ports" audit file into table rows. The shared loader reads each
 * PortItem element inside PortList as a PortItem and hands it to LoadDataRow, once CreateSchema
 * has built the table's columns. Three hidden columns keep the item, its id and its creation time.
 * The nine visible text columns each carry a LIKE filter pattern.
 */
using System;
using System.Data;
using MibeNo.Framework;

namespace MibeNo.Foundation.Data
{
	/// <summary>
	/// Loads the PortItem elements of a "w32ports" audit file into a DataTable.
	/// </summary>
	public class PortAuditDataLoader : XmlDataLoaderBase
	{
		public PortAuditDataLoader() : base("w32ports", typeof(PortItem), "PortList", "PortItem") {}

        public override XmlReadMode CreateSchema(DataTable table)
        {
            // The table takes the auditor's name, here "w32ports".
            table.TableName = Auditor;
            // All text: the auditor leaves pid, remote address, remote port and state empty where
            // the connection table has none (UDP, or TCP without owner information).
            table.Columns.AddRange(
                new DataColumn[] { 
                    GetDataColumn("Entity", typeof(PortItem), true), 
                    GetDataColumn("EntityId", typeof(string), true), 
                    GetDataColumn("EntityCreated", typeof(DateTime), true), 
                    GetDataColumn("process", typeof(string), "Process"), 
                    GetDataColumn("pid", typeof(string), "PID"), 
                    GetDataColumn("localIP", typeof(string), "Local IP"), 
                    GetDataColumn("localPort", typeof(string), "Local Port"), 
                    GetDataColumn("remoteIP", typeof(string), "Remote IP"), 
                    GetDataColumn("remotePort", typeof(string), "Remote Port"), 
                    GetDataColumn("state", typeof(string), "State"), 
                    GetDataColumn("protocol", typeof(string), "Protocol"), 
                    GetDataColumn("path", typeof(string), "Image Path")
                }
                );
            // The grids fill {0} with the search text, and the stars on both sides match it
            // anywhere in the value. For example, the text 80 on localPort gives [localPort] LIKE
            // '*80*', which matches both 80 and 8080.
            table.Columns["process"].ExtendedProperties["filter"] = "[process] LIKE '*{0}*'";
            table.Columns["pid"].ExtendedProperties["filter"] = "[pid] LIKE '*{0}*'";
            table.Columns["localIP"].ExtendedProperties["filter"] = "[localIP] LIKE '*{0}*'";
            table.Columns["localPort"].ExtendedProperties["filter"] = "[localPort] LIKE '*{0}*'";
            table.Columns["remoteIP"].ExtendedProperties["filter"] = "[remoteIP] LIKE '*{0}*'";
            table.Columns["remotePort"].ExtendedProperties["filter"] = "[remotePort] LIKE '*{0}*'";
            table.Columns["state"].ExtendedProperties["filter"] = "[state] LIKE '*{0}*'";
            table.Columns["protocol"].ExtendedProperties["filter"] = "[protocol] LIKE '*{0}*'";
            table.Columns["path"].ExtendedProperties["filter"] = "[path] LIKE '*{0}*'";
            // The columns are built here, and the mode returned is IgnoreSchema.
            return XmlReadMode.IgnoreSchema;
        }

		public override DataRow LoadDataRow(DataTable table, object dataItem)
		{
			// The shared loader deserializes every element with PortItem as its type, so this cast
			// holds for each item it passes.
			PortItem item = (PortItem) dataItem;
            // The values follow the column order set in CreateSchema, one for one. No primary key
            // is set, so each call adds a new row, and true accepts it as unchanged.
            return table.LoadDataRow(
                new object[] { 
                    item, item.EntityId, item.EntityCreated, item.process, item.pid, item.localIP,
                    item.localPort, item.remoteIP, item.remotePort, item.state, item.protocol, item.path
                }, true);
		}
	}
}
