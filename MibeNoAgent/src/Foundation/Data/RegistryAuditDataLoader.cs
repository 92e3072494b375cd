using System;
using System.Data;
using MibeNo.Framework;
using Microsoft.Win32;
using log4net;

namespace MibeNo.Foundation.Data
{
	/// <summary>
	/// RegistryAuditDataLoader tries to load FirstResponse RegistryItem audit information from an xml file produced by
	/// FirstResponse into a DataTable object.
	/// </summary>
	public class RegistryAuditDataLoader : XmlDataLoaderBase
	{
		/// <summary>
		/// Creates a RegistryAuditDataLoader instance that will load FirstResponse 
		/// <see cref="RegistryItem" /> audit information and map the
		/// RegistryItem xml elements to DataTable columns with Names and DataTypes.
		/// </summary>
		public RegistryAuditDataLoader() : base("w32registry", typeof(RegistryItem), "RegistryList", "RegistryItem") {}

		/// <summary>
		/// Configures the schema of the DataTable using a subset of
		/// the audit information from the current FirstResponse RegistryItem,
		/// which is identified by <see cref="XmlDataLoaderBase.InnerElementName" />.
		/// </summary>
		/// <param name="table">DataTable to configure.</param>
		/// <returns><see cref="XmlReadMode.IgnoreSchema" /></returns>
        public override XmlReadMode CreateSchema(DataTable table)
        {
            // The table is named after the auditor identifier passed to the base constructor
            // ("w32registry"), so each audit type gets its own table name.
            table.TableName = Auditor;
            // Column order must match the value order in LoadDataRow, because
            // DataTable.LoadDataRow assigns values by position.
            table.Columns.AddRange(
                new DataColumn[] { 
                    GetDataColumn("Entity", typeof(RegistryItem), true), 
                    GetDataColumn("EntityId", typeof(string), true), 
                    GetDataColumn("EntityCreated", typeof(DateTime), true), 
                    GetDataColumn("key", typeof(string), "Key"), 
                    GetDataColumn("type", typeof(string), "Type"), 
                    GetDataColumn("keyValue", typeof(Byte[]), "Key Value"), 
                    GetDataColumn("keyValueSize", typeof(long), "Key Value Size (bytes)")
                }
                );
            // Each filter is a format string whose {0} takes the user's search text, giving a
            // substring match such as [key] LIKE '*run*'.
            table.Columns["key"].ExtendedProperties["filter"] = "[key] LIKE '*{0}*'";
            table.Columns["type"].ExtendedProperties["filter"] = "[type] LIKE '*{0}*'";
            // LIKE works only on strings, so the size is converted first; a search for "12"
            // matches sizes 12, 120 and 512.
            table.Columns["keyValueSize"].ExtendedProperties["filter"] = "CONVERT([keyValueSize],'System.String') LIKE '*{0}*'";
            // IgnoreSchema keeps any inline schema in the XML from replacing the columns defined
            // above.
            return XmlReadMode.IgnoreSchema;
        }

		/// <summary>
		/// Adds a new DataRow to the table with a subset of the Audit information
		/// available from the provided RegistryItem instance.
		/// </summary>
		/// <param name="table">Table to add the new DataRow to.</param>
		/// <param name="dataItem">RegistryItem from which to extract the data for the Row.</param>
		/// <returns>Data row configured with basic audit information.</returns>
		public override DataRow LoadDataRow(DataTable table, object dataItem)
		{
			RegistryItem item = (RegistryItem) dataItem;
            // The final true accepts the row changes at once, so the loaded rows start unmodified.
            return table.LoadDataRow(
                new object[] { 
                    item, 
                    item.EntityId,
                    item.EntityCreated,
                    item.key, 
                    item.type, 
                    item.keyValue, 
                    (item.keyValue == null ? 0 : item.keyValue.Length)
                    }, true);
		}
	}
}
