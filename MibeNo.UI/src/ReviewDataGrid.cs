/*
 * A data grid that can copy its selected rows as tab-separated text and adds its own handling of
 * keys in columns after the first. GetSelectedAsText reads the column headers of the first table
 * style and the cell values of every selected row. ProcessCmdKey lets the base grid act first.
 * Outside the first column it passes key messages on to OnKeyDown/OnKeyUp, and it moves the
 * current cell one row for Up/Down when the row has not changed. The constructor hooks KeyDown so
 * every key-down raises CurrentCellChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using Lanreria.ExtendedDataGrid;


namespace MibeNo.UI
{
	/// <summary>
	/// Summary description for ReviewDataGrid.
	/// </summary>
	public class ReviewDataGrid : Lanreria.ExtendedDataGrid.ExtendedDataGrid
	{
    /// <summary>
    /// Win32 message ids compared against msg.Msg in ProcessCmdKey.
    /// </summary>
    const int WM_KEYDOWN=0x100;
    const int WM_KEYUP=0x101;
    const int WM_SYSKEYDOWN=0x104;
    const int WM_SYSKEYUP=0x105;
		private System.ComponentModel.Container components = null;

		public ReviewDataGrid()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
    this.KeyDown+=new KeyEventHandler(ReviewDataGrid_KeyDown);

    }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components=new Container();
		}
		#endregion

    private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    private string copyFieldDelimiter="\t";
    /// <summary>
    /// On Windows this gives "\r\r\n" after each record.
    /// </summary>
    private string copyRecordDelimiter="\r" + Environment.NewLine;

    /// <summary>
    /// Columns come from TableStyles[0] in header order. For headers Host and Audits with one
    /// selected row, the result is "Host\tAudits", the record delimiter, "web1\t3" and the
    /// delimiter again, with the header part present only when includeHeaderText is set. Null cells
    /// become empty strings through Convert.ToString.
    /// </summary>
    public string GetSelectedAsText(bool includeHeaderText) 
    {
      GridColumnStylesCollection gcs=TableStyles[0].GridColumnStyles;

      StringBuilder sb=new StringBuilder();
      string[] headerValues=new string[gcs.Count];
      int i=0;
      foreach (DataGridColumnStyle hce in gcs) 
      {
        headerValues[i++]=hce.HeaderText;
      }

      if (includeHeaderText) 
      {
        sb.Append(String.Join(copyFieldDelimiter,headerValues));
        sb.Append(copyRecordDelimiter);
      }
      string[] values;
      for (i=0;i<ListManager.Count;i++) 
      {
        if (IsSelected(i)) 
        {
          values=new string[headerValues.Length];
          for (int x = 0; x < headerValues.Length; x++)
					{
            values[x]=Convert.ToString(this[i,x]);
					}
          sb.Append(String.Join(copyFieldDelimiter,values));
          sb.Append(copyRecordDelimiter);
        }
      }
      return sb.ToString();
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      bool processed=base.ProcessCmdKey (ref msg, keyData);
			log.DebugFormat("ProcessCmdKey: {0} {1} {2}",CurrentCell, processed?"[Processed]":"[Not Processed]", msg);

      // Row after base processing; compared below to see whether the key handlers already moved
      // the row.
      int y=CurrentRowIndex;

      // In the first column the base grid's handling and result are kept as is.
      if (CurrentCell.ColumnNumber > 0) 
      {
        switch (msg.Msg) 
        {
          case WM_KEYDOWN:
            this.OnKeyDown(new KeyEventArgs(keyData));
            processed=true;
          break;
          case WM_KEYUP:
            this.OnKeyUp(new KeyEventArgs(keyData));
            processed=true;
          break;
          case WM_SYSKEYDOWN:
            this.OnKeyDown(new KeyEventArgs(keyData));
            processed=true;
          break;
          case WM_SYSKEYUP:
            this.OnKeyUp(new KeyEventArgs(keyData));
            processed=true;
          break;
        }

        switch (keyData) 
        {
          case Keys.Down:
            // Moves only if nothing else changed the row, so Down from row 3 column 2 lands on row
            // 4 column 2 and the move is not doubled.
            if (CurrentRowIndex==y)
              CurrentCell=new DataGridCell(CurrentRowIndex+1, CurrentCell.ColumnNumber);
            break;
          case Keys.Up:
            if (CurrentRowIndex==y)
              CurrentCell=new DataGridCell(CurrentRowIndex-1, CurrentCell.ColumnNumber);
            break;
        }
      }

      return processed;
    }

    /// <summary>
    /// Raises CurrentCellChanged on every key-down, including those passed on from ProcessCmdKey.
    /// </summary>
    private void ReviewDataGrid_KeyDown(object sender, KeyEventArgs e)
    {
      this.OnCurrentCellChanged (EventArgs.Empty);
    }
  }
}
