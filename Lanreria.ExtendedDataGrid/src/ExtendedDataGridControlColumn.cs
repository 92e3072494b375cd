using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace Lanreria.ExtendedDataGrid
{
	/// <summary>
	/// This class provides the extensibility of DataGridColumnStyle class.
	/// Provides the column style which takes a UserControl as
	/// the actual control. Your custom UserControl has to derive from the
	/// ExtendedDataGridControl class and override the RefreshValues method
	/// in order to provide the column style functionality.
	/// </summary>
	public class ExtendedDataGridControlColumn:DataGridColumnStyle
	{
		#region Private Variables
		private Type _controlType;
		private int _minumumHeight = 0;
		private object[] _controlConstructorArguments = null;
		private int xMargin = 0;
		private int yMargin = 0;
		private bool attachedToDataGridEvents = false;
		/// <summary>
		/// Maps a row number to the control created for that row. Controls are created lazily in
		/// Paint and dropped only when the grid's data source changes.
		/// </summary>
		private System.Collections.Hashtable controls;
		#endregion
		#region Constructor

		public ExtendedDataGridControlColumn () 
		{
            
			try 
			{
				this.controls = new Hashtable();
			}
			catch (Exception exc) 
			{
				throw new ApplicationException("Exception in constructor.", exc);
			}
		}

		#endregion
		#region Internal Methods
		/// <summary>
		/// This method is called by the ExtendedDataGridControl.SetEditMode (or ExtendedDataGridControl.OnBeginEdit)
		/// method in order to put the control into edit mode. It raises the custom ColumnStartedEditing event and passes
		/// the extended control in that event's arguments.
		/// </summary>
		internal void SetEdit(ExtendedDataGridControl control) 
		{
			try 
			{
				// The grid starts editing first. ColumnStartedEditing then tells it the hosted
				// control began an edit, so the row is marked as being edited.
				this.DataGridTableStyle.DataGrid.BeginEdit (this, control.RowNumber);
				this.ColumnStartedEditing (control);
			}
			catch (Exception exc) 
			{
				// Every failure in this column is rethrown as ApplicationException, with the
				// original kept as the inner exception.
				throw new ApplicationException ("Exception in SetEdit.", exc);
			}
		}
		/// <summary>
		/// This method is called by the ExtendedDataGridControl.SetNormalMode method
		/// in order to put the control into non-editable (and/or non-read only) state.
		/// It basically calls DataGridTableStyle.EndEdit.
		/// </summary>
		internal void EndEdit(ExtendedDataGridControl control) 
		{
			try 
			{
				// Ends through the table style with abort false, so the value is committed.
				this.DataGridTableStyle.EndEdit (this, control.RowNumber, false);
			}
			catch (Exception exc) 
			{
				throw new ApplicationException ("Exception in EndEdit.", exc);
			}
		}

		#endregion
		#region Public Properties

		/// <summary>
		/// If you recall the property ControlConstructorArguments of ExtendedDataGridControlColumn,
		/// we wanted to make its visibility browsable as false, which means a hidden property,
		/// whose value can be set from code but not from the designer. This is because we don't
		/// want the clutter in the designer, as this property does not do anything directly.
		/// Instead this property of type Object array holds the arguments needed to pass in
		/// the constructor of the custom user control. If you create your user control with a
		/// parameter constructor then you need assign these parameters to the constructor via
		/// this property.
		/// </summary>
		[Browsable(false)]
		public object[] ControlConstructorArguments 
		{
			get 
			{
				// When null, the parameterless constructor of Control is used. Otherwise the array
				// is passed to the matching constructor.
				return this._controlConstructorArguments ;
			}
			set 
			{
				this._controlConstructorArguments  = value;
			}
		}

		/// <summary>
		/// This property provides a way to set the minumum height of the custom user control
		/// to be placed in the ExtendedDataGridControl cells. By default it is set to 0 which
		/// means the custom control will show up in however height every cell (row) inherits
		/// from the ExtendedDataGridControl and/or default DataGrid control.
		/// </summary>
		[DefaultValue(0)]
		public int MinumumHeight 
		{
			get
			{
				return this._minumumHeight ;
			}
			set 
			{
				this._minumumHeight = value;
			}
		}
		/// <summary>
		/// This is the custom control to be associated. The Type property.
		/// If you recall, the ExtendedDataGrid ColumnsStyle collection
		/// can be edited in the VS.NET designer as well as the properties of each
		/// ExtendedDataGridControlColumn column (item added) can be sorted. Naturally,
		/// you want the column style to take a custom control - which could be an
		/// anonymous type and arbitrary. The VS.NET quinessense can't serialize such
		/// a property, that's why we used type. This property is a hidden property, so
		/// that you don't see it in the properties window (as it is not meant to
		/// appear there - since it messes things up). So, all in all, the idea is
		/// to set this property - and ExtendedDataGrid internally calls that to instantiate
		/// and have the desired custom user control instance. Try setting the Type property
		/// by code.
		/// </summary>
		[Browsable(false)]
		public Type Control 
		{
			get
			{
				return this._controlType ;
			}
			set 
			{
				// Must name a type derived from ExtendedDataGridControl and be set before the
				// first paint, because Paint casts each created instance to it.
				_controlType = value;
			}
		}

		#endregion
		#region Overrides

		/// <summary>
		/// Override. This is where you actually paint or manipulate
		/// your custom control instance. You don't directly return a
		/// custom control here, rather treat the custom control instance
		/// like a usual control - means adjust its position, placement
		/// and bounds here. This method is frequently called and hence
		/// any performance overhead here severely hampers user experience.
		/// </summary>
		protected override void Paint(Graphics g, Rectangle bounds, 
			CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) 
		{
			try 
			{
				ExtendedDataGridControl extendedControl = null;

				// The first paint of a row creates its control hidden, adds it to the grid and
				// stores it by row number. Later paints of that row reuse it.
				if ( !this.controls.Contains (rowNum) ) 
				{
					//instantiate it
					if (this._controlConstructorArguments == null) 
						extendedControl = (ExtendedDataGridControl)Activator.CreateInstance(this._controlType);
					else 
						extendedControl = (ExtendedDataGridControl)Activator.CreateInstance(this._controlType, this.ControlConstructorArguments);
					// The control stays hidden until its bounds and values are set at the end of
					// this method, so it never shows at its default position.
					extendedControl.Visible = false;
					extendedControl.ColumnStyle = this;
					this.DataGridTableStyle.DataGrid.Controls.Add (extendedControl);
					extendedControl.RowNumber = rowNum;
					this.controls.Add (rowNum, extendedControl);
				}
				else 
				{
					extendedControl = (ExtendedDataGridControl)this.controls[rowNum];
				}

				// On the current row: selected and not editing gives selection colours, editing or
				// unselected gives the table colours. Other rows always use the table colours.
				if (source.Current == source.List[rowNum]) 
				{
					if (this.DataGridTableStyle.DataGrid.IsSelected (rowNum)) 
					{
						if (extendedControl.IsEditing) 
						{
							extendedControl.BackColor = this.DataGridTableStyle.BackColor;
							extendedControl.ForeColor = this.DataGridTableStyle.DataGrid.ForeColor;
						}
						else 
						{
							extendedControl.BackColor = this.DataGridTableStyle.DataGrid.SelectionBackColor;
							extendedControl.ForeColor = this.DataGridTableStyle.DataGrid.SelectionForeColor;
						}
					} 
					else 
					{
						extendedControl.BackColor = this.DataGridTableStyle.BackColor;
						extendedControl.ForeColor = this.DataGridTableStyle.DataGrid.ForeColor;
					}
				} 
				else 
				{
					extendedControl.BackColor = this.DataGridTableStyle.BackColor;
					extendedControl.ForeColor = this.DataGridTableStyle.DataGrid.ForeColor;
				}

				// RowValue must be set before CellValue, because the CellValue setter writes the
				// value back into the row object.
				extendedControl.SetRowValue (source.List[rowNum]);
				extendedControl.CellValue = this.GetColumnValueAtRow (source, rowNum);

				// Both margins are 0, so the control covers the cell exactly.
				bounds.Offset (xMargin, yMargin);

				bounds.Width -= (xMargin * 2);
				bounds.Height -= yMargin;

				extendedControl.Bounds = bounds;
				// RefreshValues runs after bounds and values are set, so the subclass reads the
				// current row.
				extendedControl.RefreshValues();
				extendedControl.Visible = true;
			}
			catch (Exception exc) 
			{
				throw new ApplicationException("Exception while painting.", exc);
			}
		}

		/// <summary>
		/// Sets row-number-th custom user control to Read-only mode.
		/// </summary>
		protected override void Abort(int rowNum)
		{
			// A row that was never painted has no control. The cast of null then fails, and the
			// error is rethrown wrapped.
			try 
			{
				((ExtendedDataGridControl)this.controls[rowNum]).SetNormalMode();
			}
			catch (Exception exc) 
			{
				throw new ApplicationException("Exception while aborting.", exc);
			}
		}

		/// <summary>
		/// Commits the underlying row-bound value[s] associated to this
		/// row's custom control and refreshes it.
		/// </summary>
		protected override bool Commit(CurrencyManager source, int rowNum)
		{
			// The row object already holds the control's values through CellValue, so committing
			// only leaves edit mode and redraws from the row.
			try 
			{
				((ExtendedDataGridControl)this.controls[rowNum]).SetNormalMode();
				((ExtendedDataGridControl)this.controls[rowNum]).RefreshValues();
				return true;
			}
			catch (Exception exc) 
			{
				throw new ApplicationException("Exception while committing.", exc);
			}
		}

		/// <summary>
		/// Override. Puts the row-number-th control into edit mode.
		/// </summary>
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// Editing goes to the row's own control. Bounds and typed text are not used.
			try 
			{
				((ExtendedDataGridControl)this.controls[rowNum]).OnBeginEdit();
				((ExtendedDataGridControl)this.controls[rowNum]).Focus();
			}
			catch (Exception exc) 
			{
				throw new ApplicationException("Exception while editing.", exc);
			}
		}

		/// <summary>
		/// Override. Returns the MinumumHeight property.
		/// </summary>
		protected override int GetMinimumHeight()
		{
			// At 0 the row height is left to the grid.
			return this.MinumumHeight;
		}

		/// <summary>
		/// Override. Returns zero.
		/// </summary>
		protected override int GetPreferredHeight(Graphics g, object value)
		{
			// Zero here and the empty size below leave sizing to the grid and MinumumHeight.
			return 0;
		}

		/// <summary>
		/// Override. Returns an empty size.
		/// </summary>
		protected override Size GetPreferredSize(Graphics g, object value)
		{
			return new Size();
		}

		/// <summary>
		/// Ideally not to be overridden. Not useful to us, as
		/// we aren't sure what source and rowNum would signify in
		/// a multithreaded situation or Webservices scenario. Hence
		/// repackaged to the above one.
		/// </summary>
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
		{
		}

		/// <summary>
		/// Ideally not to be overridden.
		/// </summary>
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
		{
		}

		/// <summary>
		/// Not to be overridden. Not useful to us. Because we don't want to just
		/// put the custom control into edit mode ;-) The above methods with instantText
		/// and/or cellIsVisible signature will be very useful.
		/// </summary>
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly)
		{
			base.Edit (source, rowNum, bounds, readOnly);
		}

		/// <summary>
		/// Ideally not to be overridden. Not useful to us too.
		/// </summary>
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText)
		{
			base.Edit (source, rowNum, bounds, readOnly, instantText);
		}
		/// <summary>
		/// Scrolling or resizing moves rows, so every control is hidden. Only rows painted again
		/// become visible at their new bounds.
		/// </summary>
		private void HideAllControls(object sender, EventArgs e) 
		{
			try 
			{
				if (this.controls!= null) 
				{
					foreach (ExtendedDataGridControl control in this.controls.Values) 
					{
						control.Visible = false;
					}
				}
			}
			catch (Exception exc) 
			{
				throw new ApplicationException("Exception in HideAllControls.", exc);
			}
		}

		/// <summary>
		/// Attaches itself to the relevant events of the ExtendedDataGrid control,
		/// so that it can manipulate all the custom user controls placed on the
		/// ExtendedDataGrid instance.
		/// </summary>
		protected override void SetDataGrid(DataGrid value)
		{
			try 
			{
				base.SetDataGrid (value);
				if (!this.attachedToDataGridEvents) 
				{
					this.DataGridTableStyle.DataGrid.Scroll += new EventHandler(this.HideAllControls);
					this.DataGridTableStyle.DataGrid.SizeChanged +=new EventHandler(this.HideAllControls);
				}
			}
			catch (Exception exc) 
			{
				throw new ApplicationException("Exception in SetDataGrid.", exc);
			}
		}

		protected override void SetDataGridInColumn(DataGrid value)
		{
			try 
			{
				// In design mode the base is not called and no grid events are hooked.
				if (!this.DesignMode) 
				{
					base.SetDataGridInColumn (value);
					if (!this.attachedToDataGridEvents) 
					{
						this.DataGridTableStyle.DataGrid.Scroll += new EventHandler(this.HideAllControls);
						this.DataGridTableStyle.DataGrid.SizeChanged +=new EventHandler(this.HideAllControls);
						DataGridTableStyle.DataGrid.DataSourceChanged += new EventHandler(this.DataGrid_DataSourceChanged);
					}
				}
			}
			catch (Exception exc) 
			{
				throw new ApplicationException("Exception in SetDataGridInColumn.", exc);
			}
		}

		#endregion
		#region Event handlers
		/// <summary>
		/// A new data source makes the row-number keys meaningless. Every control is hidden,
		/// disposed and forgotten, and Paint creates new ones as rows are drawn.
		/// </summary>
		private void DataGrid_DataSourceChanged(object sender, EventArgs e) 
		{
			foreach (ExtendedDataGridControl control in controls.Values) 
			{
				control.Visible = false;
				control.Dispose();
			}
			controls.Clear();
		}
		#endregion
	}
}
