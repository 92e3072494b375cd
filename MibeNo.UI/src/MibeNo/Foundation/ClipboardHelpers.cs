using System.Windows.Forms;
using MibeNo.UI;

namespace MibeNo.Foundation {
    #region IPastableData
    /// <summary>
    /// Marks data as addressable under a given data format
    /// </summary>
    public interface IPastableData {
        /// <summary>
        /// Indicate if data can be pasted
        /// </summary>
        bool CanPasteData { get; }
        /// <summary>
        /// Set pasted content into data object
        /// </summary>
        /// <param name="dataObject"></param>
        void PasteData(IDataObject dataObject);
    }
    #endregion

    #region ICuttableData
    /// <summary>
    /// Marks data as Cuttable under a given data format
    /// </summary>
    public interface ICuttableData : ICopyableData {
        /// <summary>
        /// Indicate if data can be cut
        /// </summary>
        bool CanCutData { get; }
        /// <summary>
        /// Obtain content for clipboard
        /// </summary>
        /// <returns></returns>
        DataObject CutClipboardContent();
    }
    #endregion
}

namespace MibeNo.UI {
    #region IDataGridViewCustomizer

    /// <summary>
    /// Represents a class that can set some additional configuration properties to a DataGridView
    /// </summary>
    public interface IDataGridViewCustomizer {
        /// <summary>
        /// Configures the columns of given data grid
        /// </summary>
        /// <param name="dataGridView">The dataGridView</param>
        void CustomizeColumns(DataGridView dataGridView);
    }
    #endregion
}
