using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Lanreria.ExtendedDataGrid
{
	/// <summary>
	/// User Control for custom columns in the ExtendedDataGrid
	/// </summary>
	public class ExtendedDataGridControl : System.Windows.Forms.UserControl
	{
		#region Private Variables
		private object _rowValue;
		private object _cellValue;
		/// <summary>
		/// Stays -1 until the column's Paint assigns the row this control shows.
		/// </summary>
		private int _rowNumber = -1;
		private bool _isEditing;
		private ExtendedDataGridControlColumn _columnStyle;

		#endregion

		#region Events

		public delegate void BeginEditDelegate(object sender, EventArgs e);
		public event BeginEditDelegate BeginEdit;
		public delegate void EndEditDelegate(object sender, EventArgs e);
		public event EndEditDelegate EndEdit;
		#endregion


		#region Components
		private System.ComponentModel.Container components = null;
		#endregion

		#region Public Properties

		public object RowValue 
		{
			get 
			{
				return this._rowValue;
			}
		}

		public object CellValue 
		{
			get 
			{
				return this._cellValue;
			}
			set 
			{
				this._cellValue = value;
				if (this.RowValue != null) 
				{
					// Also writes, through reflection, to the row object's property named by the
					// column's MappingName. The row type must have that property, and ColumnStyle
					// must be set whenever RowValue is not null.
					this.RowValue.GetType().GetProperty(this.ColumnStyle.MappingName).SetValue(this.RowValue, this.CellValue, new object[]{});
				}
			}
		}

		/// <summary>
		/// The Row Number this custom control is shown in. It is a internal property.
		/// </summary>
		internal int RowNumber 
		{
			get 
			{
				return this._rowNumber;
			}
			set 
			{
				this._rowNumber = value;
			}
		}
		/// <summary>
		/// Gets a value indicating wether the current custom control is in
		/// edit mode or not.
		/// </summary>
		public bool IsEditing 
		{
			get 
			{
				return this._isEditing;
			}
		}
		/// <summary>
		/// The ExtendedDataGridControlColumn object. It is the DataGridColumnStyle
		/// object used in the DataGridTableStyle.GridColumnStyles collection,
		/// where you have defined this custom control using ExtendedDataGridControlColumn object.
		/// </summary>
		public ExtendedDataGridControlColumn ColumnStyle 
		{
			get 
			{
				return this._columnStyle;
			}
			set 
			{
				this._columnStyle  = value;
			}
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// This method sets the edit mode flag of the control.
		/// It is an internal method.
		/// </summary>
		internal void SetIsEditing(bool isEditing) 
		{
			this._isEditing = isEditing;
		}

		/// <summary>
		/// This method sets the value of the row bound
		/// to the current extended column custom control.
		/// It is an internal method.
		/// </summary>
		internal void SetRowValue(object rowValue) 
		{
			this._rowValue = rowValue;
		}

		#endregion
		#region Public Methods

		/// <summary>
		/// If you have defined any other action to be
		/// performed when the control enters the edit mode, then you can
		/// call this method to make the control go in edit mode.
		/// </summary>
		public void SetEditMode()
		{
			// BeginEdit listeners run before the grid is told the column started editing.
			this.OnBeginEdit();
			if (this.ColumnStyle != null) 
			{
				this.ColumnStyle.SetEdit (this);				
			}
		}
		/// <summary>
		/// You can also raise the BeginEdit manually to force the custom control
		/// in Edit Mode. Usually that is unwanted. This method also needs you to
		/// call the ExtendedDataGridControlColumn.SetEdit custom method manually.
		/// This is an Internal method.
		/// </summary>
		internal void OnBeginEdit() 
		{
			// The flag is set before the event, so handlers already see IsEditing as true.
			this.SetIsEditing (true);
			if (this.BeginEdit != null) 
			{
				this.BeginEdit(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// If you need make the current control go into normal mode manually,
		/// then you can call this method. This method internally invokes
		/// the DataGrid.EndEdit method and makes the value committed.
		/// </summary>
		public void SetNormalMode() 
		{
			// The grid ends the edit with abort false, so the value is committed before the
			// EndEdit event fires. ColumnStyle must be set.
			this.ColumnStyle.DataGridTableStyle.DataGrid.EndEdit (this.ColumnStyle, this.RowNumber, false);
			this.SetIsEditing (false);
			if (this.EndEdit != null) 
			{
				this.EndEdit (this, EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// This method forces the current custom control to restore the property
		/// values of the row bound to the current ExtendedDataGridControlColumn
		/// and reflect in the custom control display.
		/// </summary>
		public virtual void RefreshValues() 
		{
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public ExtendedDataGridControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Keeps the Tab key from moving focus onto hosted controls.
			this.TabStop = false;
		}
		#endregion
		#region Dispose
		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations
		/// before the <see cref="ExtendedDataGridControl"/> is reclaimed by garbage collection.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Forms Designer generated code
		/// <summary>
		/// Sets Name and wires events because we are overriding the Component
		/// default behaviors.
		/// </summary>
		private void InitializeComponent() 
		{
			this.Name = "ExtendedDataGridControl";

			this.Click += new EventHandler(this.ExtendedDataGridControl_Click);
			this.Leave += new EventHandler(this.ExtendedDataGridControl_Leave);
			this.MouseMove += new MouseEventHandler(this.ExtendedDataGridControl_MouseMove);
		}

		#endregion
		#region Internal Event Handlers

		private void ExtendedDataGridControl_MouseMove(object sender, MouseEventArgs e) 
		{
			// Cursor is inherited from the parent, so this sets the default cursor over the
			// control whatever the grid shows.
			this.Cursor = Cursors.Default;
		}

		private void ExtendedDataGridControl_Click(object sender, EventArgs e) 
		{
			// A click on an editable column starts editing. On a read-only column or table it only
			// moves the grid's current row to this control's row.
			if (!this.ColumnStyle.ReadOnly && !this.ColumnStyle.DataGridTableStyle.ReadOnly)
				this.SetEditMode();
			else 
			{
				this.ColumnStyle.DataGridTableStyle.DataGrid.CurrentRowIndex = this.RowNumber;
			}
		}

		private void ExtendedDataGridControl_Leave (object sender, EventArgs e) 
		{
			// Losing focus always ends edit mode and commits through the grid.
			this.SetNormalMode();
		}

		#endregion
	}
}
