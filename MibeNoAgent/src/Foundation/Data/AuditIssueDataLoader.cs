/*
 * Describes the table for audit issues and turns each parsed issue into a row. The column list and
 * the value array in LoadDataRow must keep the same order, since values are placed by position.
 */
using System;
using System.Data;
using MibeNo.Framework;

namespace MibeNo.Foundation.Data
{
	/// <summary>
	/// Loads the AuditIssueItem elements of an "issues" audit file into a DataTable.
	/// </summary>
	public class AuditIssueDataLoader : XmlDataLoaderBase
	{
		public AuditIssueDataLoader() : base("issues", typeof(AuditIssueItem), "AuditIssueList", "AuditIssueItem") {}

        public override XmlReadMode CreateSchema(DataTable table)
        {
            table.TableName = Auditor;
            // EntityCreated is the time the issue was raised; the issue grid shows it as "Time (UTC)".
            table.Columns.AddRange(
                new DataColumn[] { 
                    GetDataColumn("Entity", typeof(AuditIssueItem), true), 
                    GetDataColumn("EntityId", typeof(string), true), 
                    GetDataColumn("EntityCreated", typeof(DateTime), true), 
                    GetDataColumn("component", typeof(string), "Component"), 
                    GetDataColumn("context", typeof(string), "Context"), 
                    GetDataColumn("message", typeof(string), "Message"), 
                    GetDataColumn("details", typeof(string), "Details")
                }
                );
            // Each filter is a row filter expression with {0} standing for the searched text:
            // typing net for the component gives [component] LIKE '*net*', a match anywhere in the
            // text.
            table.Columns["component"].ExtendedProperties["filter"] = "[component] LIKE '*{0}*'";
            table.Columns["context"].ExtendedProperties["filter"] = "[context] LIKE '*{0}*'";
            table.Columns["message"].ExtendedProperties["filter"] = "[message] LIKE '*{0}*'";
            table.Columns["details"].ExtendedProperties["filter"] = "[details] LIKE '*{0}*'";
            return XmlReadMode.IgnoreSchema;
        }

		public override DataRow LoadDataRow(DataTable table, object dataItem)
		{
			AuditIssueItem item = (AuditIssueItem) dataItem;
            // Passing true accepts the row at once, so loaded rows count as unchanged; the Entity
            // column keeps the issue object itself.
            return table.LoadDataRow(
                new object[] { 
                    item, item.EntityId, item.EntityCreated, item.Component, item.Context,
                    item.Message, item.Details
                }, true);
		}
	}
}
