using System.Data;
using System.Xml;

namespace MibeNo.Framework
{
    /// <summary>
    /// Optimizes the XML serialization of large sets of data.
    /// </summary>
    public interface IXmlDataTableLoader : IProgressSource
    {
        /// <summary>
        /// Returns the XmlReadMode the schema was set up for, for use when reading the data.
        /// </summary>
        XmlReadMode CreateSchema(DataTable table);
        DataRow LoadDataRow(DataTable table, object dataItem);
        /// <summary>
        /// Returns an int count from the reader.
        /// </summary>
        int Load(DataTable targetTable, XmlReader reader);
    }
}
