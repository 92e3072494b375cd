using System;
using System.Data;
using MibeNo.Framework;

namespace MibeNo.Foundation.Data
{
	/// <summary>
	/// ServiceAuditDataLoader tries to load FirstResponse ServiceItem audit information from an xml file produced by
	/// FirstResponse into a DataTable object.
	/// </summary>
	public class ServiceAuditDataLoader : XmlDataLoaderBase
	{
		/// <summary>
		/// Creates a ServiceAuditDataLoader instance that will load FirstResponse 
		/// <see cref="ServiceItem" /> audit information and map the
		/// ServiceItem xml elements to DataTable columns with Names and DataTypes.
		/// </summary>
		public ServiceAuditDataLoader() : base("w32services", typeof(ServiceItem), "ServiceList", "ServiceItem") {}

		/// <summary>
		/// Configures the schema of the DataTable using a subset of
		/// the audit information from the current FirstResponse ServiceItem,
		/// which is identified by <see cref="XmlDataLoaderBase.InnerElementName" />.
		/// </summary>
		/// <param name="table">DataTable to configure.</param>
		/// <returns><see cref="XmlReadMode.IgnoreSchema" /></returns>
        public override XmlReadMode CreateSchema(DataTable table)
        {
            // The table takes the auditor identifier ("w32services") as its name.
            table.TableName = Auditor;
            // Column order must match the value order in LoadDataRow exactly, because values are
            // assigned by position.
            table.Columns.AddRange(
                new DataColumn[] { 
                    GetDataColumn("Entity", typeof(ServiceItem), true), 
                    GetDataColumn("EntityId", typeof(string), true), 
                    GetDataColumn("EntityCreated", typeof(DateTime), true), 
                    GetDataColumn("pid", typeof(int), "Process ID"), 
                    GetDataColumn("name", typeof(string), "Short Service Name"), 
                    GetDataColumn("mode", typeof(string), "Mode"), 
                    GetDataColumn("status", typeof(string), "Status"), 
                    GetDataColumn("descriptiveName", typeof(string), "Full Service Name"), 
                    GetDataColumn("description", typeof(string), "Service Description"), 
                    GetDataColumn("type", typeof(string), "Type"), 
                    GetDataColumn("startedBy", typeof(string), "Started By User"), 
                    GetDataColumn("path", typeof(string), "Binary Image Path")
                }
                );
            // These filters are substring matches on text columns; pid, status and type get none,
            // so they cannot be searched this way.
            table.Columns["name"].ExtendedProperties["filter"] = "[name] LIKE '*{0}*'";
            table.Columns["mode"].ExtendedProperties["filter"] = "[mode] LIKE '*{0}*'";
            table.Columns["descriptiveName"].ExtendedProperties["filter"] = "[descriptiveName] LIKE '*{0}*'";
            table.Columns["description"].ExtendedProperties["filter"] = "[description] LIKE '*{0}*'";
            table.Columns["startedBy"].ExtendedProperties["filter"] = "[startedBy] LIKE '*{0}*'";
            table.Columns["path"].ExtendedProperties["filter"] = "[path] LIKE '*{0}*'";
            // IgnoreSchema keeps the columns defined here and skips any schema embedded in the
            // XML.
            return XmlReadMode.IgnoreSchema;
        }

		/// <summary>
		/// Adds a new DataRow to the table with a subset of the Audit information
		/// available from the provided ServiceItem instance.
		/// </summary>
		/// <param name="table">Table to add the new DataRow to.</param>
		/// <param name="dataItem">ServiceItem from which to extract the data for the Row.</param>
		/// <returns>Data row configured with basic audit information.</returns>
		public override DataRow LoadDataRow(DataTable table, object dataItem)
		{
			ServiceItem item = (ServiceItem) dataItem;
            // PID fills the pid column; its order here must follow the column list in
            // CreateSchema.
            return table.LoadDataRow(
                new object[] { 
                    item, item.EntityId, item.EntityCreated, item.PID, item.name, item.mode, item.status,
                    item.descriptiveName, item.description, item.type, item.startedBy, item.path
                }, true);
		}
	}
}
