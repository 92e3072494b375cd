/*
 * Applies a GridStyle's column styles to a DataGridView. For each style, the column whose name
 * matches the style's DataPropertyName is updated, or a new text-box column is added. Header text,
 * minimum width, read-only, resizing, tooltip and visibility are then copied onto it. StyleManager
 * creates these customizers from an auditor definition's style.
 */
using ColumnStyle = MibeNo.Foundation.ColumnStyle;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MibeNo.Foundation;

namespace MibeNo.UI
{
    public class GridStyleCustomizer : IDataGridViewCustomizer
    {
        GridStyle gridStyle;

        public GridStyleCustomizer(GridStyle gridStyle)
        {
            this.gridStyle = gridStyle;
        }

        #region IDataGridViewCustomizer Members

        public void CustomizeColumns(DataGridView dataGridView)
        {
            // A null style leaves the grid untouched; StyleManager passes null when a definition's
            // Style is not a GridStyle.
            if (gridStyle == null)
                return;
            dataGridView.AllowUserToOrderColumns = true;
            dataGridView.AllowUserToResizeColumns = true;
            // Turning off AutoGenerateColumns stops data binding from adding columns beyond the
            // ones the styles define.
            dataGridView.AutoGenerateColumns = false;
            CopyColumnStyles(gridStyle.ColumnStyles, dataGridView.Columns, false);
        }

        private void CopyColumnStyles(ICollection<ColumnStyle> columnStyles, System.Windows.Forms.DataGridViewColumnCollection columnCollection, bool replace)
        {
            DataGridViewColumn newColumn;
            foreach (ColumnStyle columnStyle in columnStyles)
            {
                newColumn = null;
                // The lookup is by column Name. Columns created here get a Name equal to
                // DataPropertyName, so running this again updates them instead of adding
                // duplicates.
                if (columnCollection.Contains(columnStyle.DataPropertyName))
                {
                    // With replace set, the old column is removed and newColumn stays null, so a
                    // fresh column is appended at the end of the collection.
                    if (replace)
                    {
                        columnCollection.Remove(columnStyle.DataPropertyName);
                    }
                    else
                    {
                        newColumn = columnCollection[columnStyle.DataPropertyName];
                    }
                }
                if (newColumn == null)
                {
                    newColumn = new DataGridViewTextBoxColumn();
                    columnCollection.Add(newColumn);
                }
                newColumn.DataPropertyName = columnStyle.DataPropertyName;
                newColumn.HeaderText = columnStyle.HeaderText;
                newColumn.Name = columnStyle.DataPropertyName;
                newColumn.MinimumWidth = columnStyle.MinimumWidth;
                newColumn.ReadOnly = columnStyle.ReadOnly;
                newColumn.Resizable = columnStyle.Resizable ? DataGridViewTriState.True : DataGridViewTriState.False;
                newColumn.ToolTipText = columnStyle.ToolTip;
                newColumn.Visible = columnStyle.Visible;
                // Tag keeps the source ColumnStyle, so it can be read back from the column later.
                newColumn.Tag = columnStyle;
                newColumn.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
            }
        }

        #endregion
    }
}
