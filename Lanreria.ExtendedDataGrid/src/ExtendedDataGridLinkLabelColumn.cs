/*
 * A read-only column that draws each cell as blue, underlined text, like a hyperlink. The text is
 * either LinkLabelText or, when that is empty, the cell value, drawn OffSet pixels below the cell
 * top. On the first Paint it subscribes to the owning grid's MouseMove and MouseUp. MouseMove
 * shows a hand cursor on the grid's parent while the pointer is over a cell of this column.
 * MouseUp raises LinkLabelColumnClick with the binding manager's current item. Painting requires
 * the column to already belong to a table style that sits in a grid.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Lanreria.ExtendedDataGrid
{
	public class ExtendedDataGridLinkLabelColumn : DataGridTextBoxColumn
	{
		public delegate void LinkLabelColumnClickDelegate(object sender,LinkLabelColumnEventArgs e);

		#region Private Fields
		private int _offSet = 0;
		/// <summary>
		/// Set by the first Paint so the grid mouse handlers are added only once; nothing clears
		/// it.
		/// </summary>
		private bool attachedToEvent = false;
		private string _linkLabelText = string.Empty;
		#endregion
	
		#region Events
		// Define the event. 
		public event LinkLabelColumnClickDelegate LinkLabelColumnClick;
		#endregion

		#region Constructor
		public ExtendedDataGridLinkLabelColumn()
		{

		}
		#endregion

		#region Overriden methods
		protected override void Paint(Graphics g, 
			Rectangle bounds, 
			CurrencyManager source,
			int rowNum,
			Brush backBrush, 
			Brush foreBrush,
			bool alignToRight)
		{

			// The subscription happens here because painting dereferences
			// DataGridTableStyle.DataGrid, which exists once the column is placed in a grid.
			if (! attachedToEvent)
			{
				attachedToEvent = true;
				this.DataGridTableStyle.DataGrid.MouseMove += new MouseEventHandler(DataGrid_MouseMove);
				this.DataGridTableStyle.DataGrid.MouseUp += new MouseEventHandler(DataGrid_MouseUp);
			}
			
			// A new underlined font and a blue brush are built on every paint from the edit
			// TextBox's font family and size.
			Font fnt = new Font(this.TextBox.Font.FontFamily,this.TextBox.Font.Size, FontStyle.Underline);
			Brush text_brush = new SolidBrush(Color.Blue);

			g.FillRectangle(backBrush,bounds);

			// An empty LinkLabelText means each row shows its own value; any other text is drawn
			// identically in every row.
			if (LinkLabelText == string.Empty)
			{
				// A null cell value is drawn as an empty string.
				g.DrawString(Convert.ToString(GetColumnValueAtRow(source, rowNum)),
					fnt,
					text_brush,
					bounds.X,
					bounds.Y + OffSet);
			}
			else
			{
				g.DrawString(LinkLabelText,
					fnt,
					text_brush,
					bounds.X,
					bounds.Y + OffSet);
			}

		}

		protected override void Edit(System.Windows.Forms.CurrencyManager source,
			int rowNum,
			Rectangle bounds,
			bool readOnly,
			string instantText,
			bool cellIsVisible)
		{
			// this is a readonly display column so the Edit method does
			// nothing.
		}

		#endregion

		#region Properties
		[DefaultValue("")]
		[Description("The caption of the label. If empty, the value of the underlying item will be showed.")]
		public string LinkLabelText	
		{
			get{return _linkLabelText;}
			set{_linkLabelText = value;}
		}
		[DefaultValue(0)]
		public int OffSet
		{
			get{ return _offSet;}
			set{_offSet = value;}
		}
		#endregion

		#region Eventhandlers
		private void DataGrid_MouseMove(object sender, MouseEventArgs e)
		{
			Point pt = new Point(e.X,e.Y);
			DataGrid.HitTestInfo hit = this.DataGridTableStyle.DataGrid.HitTest(pt);

			if (hit.Type == DataGrid.HitTestType.Cell)
			{
				// The column's position in its table style is compared with the hit column, which
				// tells whether the pointer is over this column.
				int iColnr = this.DataGridTableStyle.GridColumnStyles.IndexOf(this);
			
				if (iColnr == hit.Column)
				{
					// The cursor is set on the grid's Parent, not on the grid itself.
					this.DataGridTableStyle.DataGrid.Parent.Cursor = Cursors.Hand;
				}
				else
				{
					this.DataGridTableStyle.DataGrid.Parent.Cursor = Cursors.Default;
				}
			}
			else
			{
				this.DataGridTableStyle.DataGrid.Parent.Cursor = Cursors.Default;
			}
		}

		private void DataGrid_MouseUp(object sender, MouseEventArgs e)
		{
			Point pt = new Point(e.X,e.Y);
			DataGrid.HitTestInfo hit = this.DataGridTableStyle.DataGrid.HitTest(pt);
			
			if (hit.Type == DataGrid.HitTestType.Cell)
			{
				int iColnr = this.DataGridTableStyle.GridColumnStyles.IndexOf(this);
			
				if (iColnr == hit.Column)
				{
					// The event carries bm.Current, the current item of the grid's binding manager
					// for DataSource and DataMember, rather than the row found by the hit test.
					BindingManagerBase bm = this.DataGridTableStyle.DataGrid.BindingContext[this.DataGridTableStyle.DataGrid.DataSource,this.DataGridTableStyle.DataGrid.DataMember];
					LinkLabelColumnEventArgs lle = new LinkLabelColumnEventArgs(bm.Current);
					if (LinkLabelColumnClick != null)
					{
						LinkLabelColumnClick(this,lle);
					}
				}
			}
		}
		#endregion
	}
}
