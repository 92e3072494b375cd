/*
 * Shows the selected object as formatted text in a read-only rich text box. A DataRow is written
 * one column at a time: the field name in the field font and colour, then the value in the value
 * font and colour. Any other object, null included, is passed to a property grid that
 * InitializeComponent hides. Byte-array columns are capped at MaxBytesDisplayLength and shown
 * three ways: as ASCII, as Unicode, and as hex lines. Setting SelectedObject resets the search
 * position and renders the text again. Search then moves through successive matches in that text.
 * Changes to the formatting properties show only on the next render.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text;


namespace MibeNo.UI
{
	using MibeNo.Foundation;
	/// <summary>
	/// Displays the fields of an audit data record as formatted text.
	/// </summary>
	public class AuditDataRecordViewer : System.Windows.Forms.UserControl, ISearchable
	{
	
		private System.Windows.Forms.Panel propGridPanel;
		private System.Windows.Forms.PropertyGrid itemPropertyGrid;
		private System.Windows.Forms.Splitter propGridRecordDetailSplitter;
		private System.Windows.Forms.Panel textDetailPanel;
		private System.Windows.Forms.RichTextBox itemRichTextBox;

		private object selectedObject;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The most bytes shown for each byte-array column. A longer value is cut to this length,
        /// and DataTruncated is set.
        /// </summary>
        private int maxBytesDisplayLength = 2048;
        private Hex hex = new Hex();

        private Color fieldFontColor = Color.Gray;
        private Color valueFontColor = Color.Black;
        /// <summary>
        /// Set to true when any byte-array column is longer than the cap. It is never set back to
        /// false, so it stays true across later SelectedObject values.
        /// </summary>
        private bool dataTruncated = false;
        private int fieldIndent = 5;
        /// <summary>
        /// The field and value indents are pixel values, used as the RichTextBox SelectionIndent.
        /// </summary>
        private int valueIndent = 20;
        private Font fieldFont = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
        private Font valueFont = new System.Drawing.Font("Lucida Console", 10F);

        /// <summary>
        /// Pixel tab stops, applied to the text box as SelectionTabs before each DataRow is
        /// written.
        /// </summary>
        private int[] tabs= new int[]{225,300,375};
		public AuditDataRecordViewer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			this.propGridPanel = new System.Windows.Forms.Panel();
			this.itemPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.propGridRecordDetailSplitter = new System.Windows.Forms.Splitter();
			this.textDetailPanel = new System.Windows.Forms.Panel();
			this.itemRichTextBox = new System.Windows.Forms.RichTextBox();
			this.propGridPanel.SuspendLayout();
			this.textDetailPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// propGridPanel
			// 
			this.propGridPanel.Controls.Add(this.itemPropertyGrid);
			this.propGridPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.propGridPanel.Location = new System.Drawing.Point(0, 0);
			this.propGridPanel.Name = "propGridPanel";
			this.propGridPanel.Size = new System.Drawing.Size(200, 224);
			this.propGridPanel.TabIndex = 0;
			this.propGridPanel.Visible = false;
			// 
			// itemPropertyGrid
			// 
			this.itemPropertyGrid.CommandsVisibleIfAvailable = true;
			this.itemPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.itemPropertyGrid.HelpVisible = false;
			this.itemPropertyGrid.LargeButtons = false;
			this.itemPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.itemPropertyGrid.Location = new System.Drawing.Point(0, 0);
			this.itemPropertyGrid.Name = "itemPropertyGrid";
			this.itemPropertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.itemPropertyGrid.Size = new System.Drawing.Size(200, 224);
			this.itemPropertyGrid.TabIndex = 0;
			this.itemPropertyGrid.Text = "PropertyGrid";
			this.itemPropertyGrid.ToolbarVisible = false;
			this.itemPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.itemPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// propGridRecordDetailSplitter
			// 
			this.propGridRecordDetailSplitter.BackColor = System.Drawing.SystemColors.ControlLight;
			this.propGridRecordDetailSplitter.Location = new System.Drawing.Point(200, 0);
			this.propGridRecordDetailSplitter.Name = "propGridRecordDetailSplitter";
			this.propGridRecordDetailSplitter.Size = new System.Drawing.Size(6, 224);
			this.propGridRecordDetailSplitter.TabIndex = 1;
			this.propGridRecordDetailSplitter.TabStop = false;
			this.propGridRecordDetailSplitter.Visible = false;
			// 
			// textDetailPanel
			// 
			this.textDetailPanel.Controls.Add(this.itemRichTextBox);
			this.textDetailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textDetailPanel.Location = new System.Drawing.Point(206, 0);
			this.textDetailPanel.Name = "textDetailPanel";
			this.textDetailPanel.Size = new System.Drawing.Size(370, 224);
			this.textDetailPanel.TabIndex = 2;
			// 
			// itemRichTextBox
			// 
			this.itemRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.itemRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.itemRichTextBox.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.itemRichTextBox.Location = new System.Drawing.Point(0, 0);
			this.itemRichTextBox.Name = "itemRichTextBox";
			this.itemRichTextBox.ReadOnly = true;
			this.itemRichTextBox.Size = new System.Drawing.Size(370, 224);
			this.itemRichTextBox.TabIndex = 0;
			this.itemRichTextBox.Text = "";
			// 
			// AuditDataRecordViewer
			// 
			this.Controls.Add(this.textDetailPanel);
			this.Controls.Add(this.propGridRecordDetailSplitter);
			this.Controls.Add(this.propGridPanel);
			this.Name = "AuditDataRecordViewer";
			this.Size = new System.Drawing.Size(576, 224);
			this.propGridPanel.ResumeLayout(false);
			this.textDetailPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
        
		public object SelectedObject 
		{
			get 
			{
				return this.selectedObject;
			}
			set 
			{
				this.selectedObject = value;
				// Resets the search so that the next Search call starts at the beginning of the
				// new text.
				this.lastPos = -1;
				RefreshSelectedObject();
			}
		}

		/// <summary>
		/// The property of the selected object shown; empty shows the whole record.
		/// </summary>
		public string DisplayProperty
		{
			get { return displayProperty; }
			set { displayProperty = value; }
		}
		private string displayProperty = string.Empty;

        public int MaxBytesDisplayLength
        {
            get
            {
                return this.maxBytesDisplayLength;
            }
            set
            {
                this.maxBytesDisplayLength = value;
            }
        }

        public Color FieldFontColor
        {
            get
            {
                return this.fieldFontColor;
            }
            set
            {
                this.fieldFontColor = value;
            }
        }

        public Color ValueFontColor
        {
            get
            {
                return this.valueFontColor;
            }
            set
            {
                this.valueFontColor = value;
            }
        }

        public bool DataTruncated
        {
            get
            {
                return this.dataTruncated;
            }
        }

        public int FieldIndent
        {
            get
            {
                return this.fieldIndent;
            }
            set
            {
                this.fieldIndent = value;
            }
        }

        public int ValueIndent
        {
            get
            {
                return this.valueIndent;
            }
            set
            {
                this.valueIndent = value;
            }
        }

        public Font FieldFont
        {
            get
            {
                return this.fieldFont;
            }
            set
            {
                this.fieldFont = value;
            }
        }

        public Font ValueFont
        {
            get
            {
                return this.valueFont;
            }
            set
            {
                this.valueFont = value;
            }
        }

        public int[] Tabs
        {
            get
            {
                return this.tabs;
            }
            set
            {
                this.tabs = value;
            }
        }

        /// <summary>
        /// The Selection* settings made before each AppendText style the text it appends. The
        /// indent goes back to 0 after each append so the text that follows does not inherit it. No
        /// newline follows the value; the caller's value strings already end with one.
        /// </summary>
        private void WriteFieldValue(RichTextBox rtb, string field, string value)
        {
            rtb.SelectionColor = this.fieldFontColor;
            rtb.SelectionFont = this.fieldFont;
            rtb.SelectionIndent = this.fieldIndent;
            rtb.AppendText(field);
            rtb.SelectionIndent = 0;
            rtb.AppendText(Environment.NewLine);

            rtb.SelectionFont = this.valueFont;
            rtb.SelectionColor = this.valueFontColor;
            rtb.SelectionIndent = this.valueIndent;
            rtb.AppendText(value);
            rtb.SelectionIndent = 0;
        }

		private void RefreshSelectedObject()
		{
            DataRow dr = this.selectedObject as DataRow;
            if (dr != null)
            {
                // Clears the previous record and sets the tab stops before any column is written.
                this.itemRichTextBox.Text = string.Empty;
                this.itemRichTextBox.SelectionTabs = this.tabs;
                for (int i=0; i < dr.ItemArray.Length; i++)
                {
                    object val = dr.ItemArray[i];
                    string scope = dr.Table.Columns[i].ExtendedProperties["scope"] as string;
                    // A column whose ExtendedProperties hold "scope" = "private" is skipped. A
                    // "displayname" entry replaces the column name as the heading.
                    if (scope != null && scope == "private") continue;

                    string field = dr.Table.Columns[i].ExtendedProperties["displayname"] as string;
                    if (field == null) field = dr.Table.Columns[i].ColumnName;

                    StringBuilder sb = new StringBuilder();
                    byte[] bval = val as byte[];
                    if (bval != null)
                    {
                        // For example, with a cap of 2048 a 5000-byte value sets DataTruncated and
                        // gets the heading "Name [2048 of 5000 bytes]". A 100-byte value gets
                        // "[100 of 100 bytes]" and is shown in full.
                        if (bval.Length > this.maxBytesDisplayLength)
                        {
                            this.dataTruncated = true;
                        }
                        int length = Math.Min(this.maxBytesDisplayLength, bval.Length);
                        field += string.Format(" [{0} of {1} bytes]" + System.Environment.NewLine, length, bval.Length);
                        sb.Append("ASCII:" + Environment.NewLine);
                        sb.Append(MibeNo.Foundation.FormatUtils.Default.GetDisplayString(bval,0,length));
                        sb.Append(Environment.NewLine);

                        sb.Append("Unicode:" + Environment.NewLine);
                        sb.Append(MibeNo.Foundation.FormatUtils.Default.GetDisplayString(System.Text.Encoding.Unicode,bval, 0, length));
                        sb.Append(Environment.NewLine);
                            
                        string[] hexlines = this.hex.GetHexLines(bval, 0, length, true, true);
                        foreach (string hexline in hexlines)
                        {
                            sb.Append(hexline + Environment.NewLine);
                        }
                        sb.Append(Environment.NewLine);
                    }
                    else
                    {
                        // DataRow.ItemArray holds DBNull.Value for null cells, so val has a type
                        // here. A value that cannot be converted to string leaves its field with
                        // an empty value.
                        TypeConverter tc = TypeDescriptor.GetConverter(val.GetType());
                        if (tc.CanConvertTo(typeof(string)))
                        {
                            sb.AppendFormat("{0}" + Environment.NewLine, tc.ConvertTo(val,typeof(string)));
                        }
                    }

                    WriteFieldValue(this.itemRichTextBox, field, sb.ToString());
                }
            }
            else
            {
                // A selection that is not a DataRow leaves the text box empty. The object goes to
                // the property grid instead.
                this.itemRichTextBox.Text = null;
                this.itemPropertyGrid.SelectedObject = this.selectedObject;
            }
		}

		#region Search implementation
        #region ISearchable Members

        public void ClearResults()
        {
        }

        #region sortof build-with search
        /// <summary>
        /// -1 means the next search starts at the start of the text. Any other value is the index
        /// of the last match.
        /// </summary>
        int lastPos = -1;
        #endregion

        public SearchableFieldInfo[] SearchableFields
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the match index as a boxed int. Find returns -1 when nothing is found, so after
        /// a miss the next call starts again from the top. For example, searching "bc" in "abcabc"
        /// returns 1, then 4, then -1, then 1 again.
        /// </summary>
        public object Search(string query)
        {
            if(this.lastPos == -1)
            {
                this.lastPos = this.itemRichTextBox.Find(query, RichTextBoxFinds.None);
            }
            else
            {
                // Searching starts one past the match position so the same match is not found again.
                this.lastPos = this.itemRichTextBox.Find(query, this.lastPos + 1, RichTextBoxFinds.None);
            }
            
            return this.lastPos;
        }

        public object Filter(string query)
        {
            return null;
        }

        #endregion

        #endregion
	}
}
