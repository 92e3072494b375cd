using System;
using System.Data;
using MibeNo.Framework;

namespace MibeNo.Foundation.Data
{
	/// <summary>
	/// SystemInfoAuditDataLoader tries to load FirstResponse SystemInfoItem audit information from an xml file produced by
	/// FirstResponse into a DataTable object.
	/// </summary>
	public class SystemInfoAuditDataLoader : XmlDataLoaderBase
	{
		/// <summary>
		/// Creates a SystemInfoAuditDataLoader instance that will load FirstResponse 
		/// <see cref="SystemInfoItem" /> audit information and map the
		/// SystemInfoItem xml elements to DataTable columns with Names and DataTypes.
		/// </summary>
        public SystemInfoAuditDataLoader() : base("w32system", typeof(SystemInfoItem), "SystemInfo", "SystemInfoItem") { }

        /// <summary>
        /// Returning null means no extra types are supplied to the base loader for this item type.
        /// </summary>
        protected override Type[] ExtraTypes
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Configures the schema of the DataTable using a subset of
        /// the audit information from the current FirstResponse SystemInfoItem,
        /// which is identified by <see cref="XmlDataLoaderBase.InnerElementName" />.
        /// </summary>
        /// <param name="table">DataTable to configure.</param>
        /// <returns><see cref="XmlReadMode.IgnoreSchema" /></returns>
        public override XmlReadMode CreateSchema(DataTable table)
        {
            // The table takes the auditor identifier ("w32system") as its name.
            table.TableName = Auditor;
            // No filter expressions are set here, so none of these columns can be searched with a
            // text filter.
            table.Columns.AddRange(
                new DataColumn[] { 
                    GetDataColumn("Entity", typeof(SystemInfoItem), true), 
                    GetDataColumn("EntityId", typeof(string), true), 
                    GetDataColumn("EntityCreated", typeof(DateTime), true), 
                    GetDataColumn("hostname", typeof(string), "Host Name"), 
                    GetDataColumn("uptime", typeof(long), "Up Time(seconds)"), 
                    GetDataColumn("user", typeof(string), "Console User"), 
                    GetDataColumn("workingSet", typeof(long), "Working Set (bytes)"), 
                    GetDataColumn("machine", typeof(string), "Machine Name"), 
                    GetDataColumn("OS", typeof(string), "Operating System Name"), 
                    GetDataColumn("buildNumber", typeof(string), "Operating System Build Number"), 
                    GetDataColumn("patchLevel", typeof(string), "Operating System Patch Level"), 
                    GetDataColumn("date", typeof(DateTime), "System Date (Host Time)"), 
                    GetDataColumn("productID", typeof(string), "Product Identifier"), 
                    GetDataColumn("productName", typeof(string), "Product Name"), 
                    GetDataColumn("directory", typeof(string), "System Directory"), 
                    GetDataColumn("domain", typeof(string), "Domain"), 
                    GetDataColumn("installDate", typeof(DateTime), "Install Date"), 
                    GetDataColumn("MAC", typeof(string), "MAC Address (Default Network Adapter)"), 
                    GetDataColumn("processor", typeof(string), "Processor Identifying String"), 
                    GetDataColumn("procType", typeof(string), "Operating System Processor Support"), 
                    GetDataColumn("regOrg", typeof(string), "Registered Organization"), 
                    GetDataColumn("regOwner", typeof(string), "Registered Owner"), 
                    GetDataColumn("timezone", typeof(string), "Host Time Zone")
                }
                );
            // IgnoreSchema keeps the columns defined above and skips any schema in the XML.
            return XmlReadMode.IgnoreSchema;
        }

		/// <summary>
		/// Adds a new DataRow to the table with a subset of the Audit information
		/// available from the provided SystemInfoItem instance.
		/// </summary>
        /// <param name="table">Table to add the new DataRow to.</param>
		/// <param name="dataItem">SystemInfoItem from which to extract the data for the Row.</param>
		/// <returns>Data row configured with basic audit information.</returns>
		public override DataRow LoadDataRow(DataTable table, object dataItem)
		{
			SystemInfoItem item = (SystemInfoItem) dataItem;
            // The 23 values must line up one to one with the 23 columns defined in CreateSchema.
            return table.LoadDataRow(new object[] { 
                item, item.EntityId, item.EntityCreated, item.hostname, item.uptime, item.user,
                item.workingSet, item.machine, item.OS, item.buildNumber, item.patchLevel, item.date,
                item.productID, item.productName, item.directory, item.domain, EmptyAsNull(item.installDate),
                item.MAC, item.processor, item.procType, item.regOrg, item.regOwner, item.timezone}, true);
        }
	}
}
