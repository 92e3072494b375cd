using System;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using MibeNo.Framework;

namespace MibeNo.Foundation.Data
{
	/// <summary>
	/// Loads an auditor's file: each InnerElementName element inside the ContainerName element is
	/// read as an item of ItemType and becomes one row through LoadDataRow.
	/// </summary>
	public abstract class XmlDataLoaderBase : IXmlDataLoader, IXmlDataTableLoader
	{
		private string auditor;
		private Type itemType;
		private string containerName;
		private string innerElementName;
		private XmlSerializer serializer;

		public event EventHandler Progress;

		protected XmlDataLoaderBase(string auditor, Type itemType, string containerName, string innerElementName)
		{
			this.auditor = auditor;
			this.itemType = itemType;
			this.containerName = containerName;
			this.innerElementName = innerElementName;
		}

		public string Auditor { get { return auditor; } }
		public Type ItemType { get { return itemType; } }
		public string ContainerName { get { return containerName; } }
		public string InnerElementName { get { return innerElementName; } }

		/// <summary>
		/// Types the items may hold besides ItemType; null for none.
		/// </summary>
		protected virtual Type[] ExtraTypes
		{
			get { return null; }
		}

		public abstract XmlReadMode CreateSchema(DataTable table);
		public abstract DataRow LoadDataRow(DataTable table, object dataItem);

		/// <summary>
		/// A column that the grids do not show.
		/// </summary>
		protected DataColumn GetDataColumn(string name, Type type, bool hidden)
		{
			DataColumn column = new DataColumn(name, type);
			if (hidden)
			{
				column.ColumnMapping = MappingType.Hidden;
			}
			return column;
		}

		protected DataColumn GetDataColumn(string name, Type type, string caption)
		{
			DataColumn column = new DataColumn(name, type);
			column.Caption = caption;
			return column;
		}

		/// <summary>
		/// An empty value as no value, for columns of types that text does not fill (a host that
		/// reports no install date).
		/// </summary>
		protected static object EmptyAsNull(string value)
		{
			return string.IsNullOrEmpty(value) ? (object) DBNull.Value : value;
		}

		public int Load(DataTable targetTable, XmlReader reader)
		{
			if (serializer == null)
			{
				XmlRootAttribute root = new XmlRootAttribute(innerElementName);
				serializer = new XmlSerializer(itemType, null, ExtraTypes ?? new Type[0], root, null);
			}
			int count = 0;
			targetTable.BeginLoadData();
			try
			{
				reader.MoveToContent();
				if (reader.IsEmptyElement) return 0;
				reader.ReadStartElement(containerName);
				while (reader.MoveToContent() == XmlNodeType.Element)
				{
					if (reader.LocalName == innerElementName)
					{
						LoadDataRow(targetTable, serializer.Deserialize(reader));
						count++;
						OnProgress(count);
					}
					else
					{
						reader.Skip();
					}
				}
			}
			finally
			{
				targetTable.EndLoadData();
			}
			return count;
		}

		private void OnProgress(int count)
		{
			if (Progress != null && count % 100 == 0)
			{
				Progress(this, new ProgressEventArgs("Loading " + auditor, count + " items", count, -1));
			}
		}
	}
}
