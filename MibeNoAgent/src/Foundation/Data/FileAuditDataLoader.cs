using System;
using System.Data;
using MibeNo.Framework;

namespace MibeNo.Foundation.Data
{
	/// <summary>
	/// Loads the FileItem elements of a "w32files" audit file into a DataTable.
	/// </summary>
	public class FileAuditDataLoader : XmlDataLoaderBase
	{
		public FileAuditDataLoader() : base("w32files", typeof(FileItem), "FileList", "FileItem") {}

		/// <summary>
		/// The stream kinds a FileItem's Streams may hold, as FilesAuditor writes them.
		/// </summary>
		protected override Type[] ExtraTypes
		{
			get { return new Type[] { typeof(StreamItem), typeof(FileStreamItem), typeof(AlternateDataStreamItem) }; }
		}

        public override XmlReadMode CreateSchema(DataTable table)
        {
            table.TableName = Auditor;
            // The Entity column keeps the whole FileItem (streams included) for the viewer's
            // download and save commands; Extension and Hash are derived from it.
            table.Columns.AddRange(
                new DataColumn[] { 
                    GetDataColumn("Entity", typeof(FileItem), true), 
                    GetDataColumn("EntityId", typeof(string), true), 
                    GetDataColumn("EntityCreated", typeof(DateTime), true), 
                    GetDataColumn("Path", typeof(string), "Path"), 
                    GetDataColumn("Extension", typeof(string), "Extension"), 
                    GetDataColumn("Created", typeof(DateTime), "Created (Host Time)"), 
                    GetDataColumn("Modified", typeof(DateTime), "Modified (Host Time)"), 
                    GetDataColumn("Accessed", typeof(DateTime), "Accessed (Host Time)"), 
                    GetDataColumn("SizeInBytes", typeof(long), "Size"), 
                    GetDataColumn("Hash", typeof(string), "Hash")
                }
                );
            table.Columns["Path"].ExtendedProperties["filter"] = "[Path] LIKE '*{0}*'";
            table.Columns["Extension"].ExtendedProperties["filter"] = "[Extension] LIKE '*{0}*'";
            table.Columns["Hash"].ExtendedProperties["filter"] = "[Hash] LIKE '*{0}*'";
            return XmlReadMode.IgnoreSchema;
        }

		public override DataRow LoadDataRow(DataTable table, object dataItem)
		{
			FileItem item = (FileItem) dataItem;
            return table.LoadDataRow(
                new object[] { 
                    item, item.EntityId, item.EntityCreated, item.Path, 
                    (item.Path == null ? null : System.IO.Path.GetExtension(item.Path)),
                    item.Created, item.Modified, item.Accessed, item.SizeInBytes,
                    (item.HashInfo == null ? null : item.HashInfo.ToString())
                }, true);
		}
	}
}
