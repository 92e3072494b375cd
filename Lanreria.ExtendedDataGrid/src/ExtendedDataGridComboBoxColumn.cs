/*
 * Uses one hidden ComboBox per column as the cell editor and paints cells as plain text. Edit
 * places the combo over the cell, shows it and preselects the cell value; Commit hides it and
 * writes the choice back, through SelectedValue when ValueMember is set, or otherwise by matching
 * the combo text to an item. Abort puts the combo text back to OldVal. InEdit is set by Edit and
 * cleared by EndEdit, and Commit writes nothing while it is false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Lanreria.ExtendedDataGrid
{
	/// <summary>
	/// Creates a new column style for the extended data grid control.
	/// </summary>
	public class ExtendedDataGridComboBoxColumn : DataGridColumnStyle
	{
		private ExtendedDataGridComboBox Combo;
		
		public ExtendedDataGridComboBoxColumn()
		{
			this.Combo = new ExtendedDataGridComboBox();
			// The combo stays hidden until Edit shows it; SetDataGridInColumn adds it to the
			// grid's Controls.
			this.Combo.Visible = false;
		}
		#region Properties
		[Browsable(false)]
		public object DataSource 
		{
			get 
			{
				return Combo.DataSource;
			}
			set 
			{
				this.Combo.DataSource = value;
			}
		}

		public string DisplayMember
		{
			get
			{
				return Combo.DisplayMember;
			}
			set
			{
				Combo.DisplayMember = value;
			}
		}

		public string ValueMember 
		{
			get 
			{
				return Combo.ValueMember;
			}
			set 
			{
				Combo.ValueMember = value;
			}
		}
		#endregion
		#region Overrides of DataGridColumnStyle() methods

		protected override void Abort(int RowNum) 
		{
			this.RollBack ();
			this.HideComboBox ();
			this.EndEdit ();
		}
		
		protected override bool Commit(CurrencyManager DataSource, int RowNum) 
		{
			// Hiding comes first, so the combo closes even when no edit was open and the method
			// returns true early.
			this.HideComboBox ();

			//No need to get a value if it was not changed
			if (!InEdit)
				return true;

			object val = null;
			//Get the selected value from the Combo box
			try 
			{
				// FindString matches the start of an item's text without regard to case, so the
				// text "ap" picks the first item beginning with "Ap"; it returns -1 when nothing
				// matches.
				if (Combo.ValueMember != string.Empty) 
				{
					val  = Combo.SelectedValue;
				}
				else 
				{
					int index = this.Combo.FindString (this.Combo.Text);
					if (index >= 0)
						val = this.Combo.Items[index];
				}
				
				// With no match or no selection the text rolls back and nothing is written, yet
				// the edit still ends and true is returned.
				if (val == null)
				{
					this.RollBack ();
				}
				else 
				{
					SetColumnValueAtRow (DataSource, RowNum, val);
				}
				
			} 
			catch 
			{
				// Returning false here skips EndEdit, so InEdit stays true.
				this.RollBack();
				return false;
			}
			
			this.EndEdit();
			
			return true;
		}
		
		protected override void ConcedeFocus() 
		{
			this.Combo.Visible = false;
		}

		protected override void Edit(CurrencyManager Source, int Rownum, Rectangle Bounds, bool ReadOnly, string InstantText, bool CellIsVisible) 
		{
			// A read-only column or call disables the combo, but it is still shown.
			if (this.ReadOnly || ReadOnly)
				this.Combo.Enabled = false;
			else
				this.Combo.Enabled = true;
			
			this.Combo.Text = string.Empty;

			Rectangle CellBounds = Bounds;
			OldVal = this.Combo.Text;

			if (CellIsVisible) 
			{
				// With xMargin 0 and yMargin -1, a cell at (10, 20) sized 100 by 18 gives the
				// combo (10, 19) sized 100 by 19: one pixel up and one taller.
				Bounds.Offset (xMargin, yMargin);

				Bounds.Width -= (xMargin * 2);
				Bounds.Height -= yMargin;

				this.Combo.Bounds = Bounds;
				this.Combo.Visible = true;
			} 
			else 
			{
				this.Combo.Bounds = CellBounds;
				this.Combo.Visible = false;
			}
			
			// With a ValueMember, the cell value is matched against the values; otherwise the cell
			// text is matched against the items themselves.
			if (this.Combo.ValueMember != string.Empty) 
			{
				this.Combo.SelectedValue = GetColumnValueAtRow (Source, Rownum);
			}
			else 
			{
				this.Combo.SelectedItem = this.GetText (GetColumnValueAtRow (Source, Rownum));
			}
			// InstantText overrides the preselection; with ValueMember it is assigned as a value,
			// otherwise SelectedIndex becomes -1 when no item starts with it.
			if (InstantText != null) 
			{
				if (this.Combo.ValueMember != string.Empty) 
				{
					this.Combo.SelectedValue = InstantText;
				}
				else 
				{
					this.Combo.SelectedIndex = this.Combo.FindString (InstantText);
				}
			}
				
			this.Combo.RightToLeft = this.DataGridTableStyle.DataGrid.RightToLeft;
			
			this.Combo.Focus ();
			
			// A fresh edit selects all text; typed text instead leaves the caret at its end.
			if (InstantText == null) 
			{
				this.Combo.SelectAll ();
			} 
			else 
			{
				int Length = this.Combo.Text.Length;
				this.Combo.Select (Length, 0);
			}
			if (this.Combo.Visible) 
			{
				this.DataGridTableStyle.DataGrid.Invalidate (CellBounds);
			}

			InEdit = true;
		}
		
		protected override int GetMinimumHeight() 
		{
			// Since yMargin is -1, this equals the combo's preferred height.
			return this.Combo.PreferredHeight + yMargin + 1;
		}
		
		protected override int GetPreferredHeight(Graphics g, object Value) 
		{
			int index = -1;
			int lines = 0;
			string val = this.GetText (Value);
			
			// The loop runs once more than the number of "\r\n" separators, so "a\r\nb" counts 2
			// lines and gives FontHeight * 2 - 1.
			do 
			{
				index = val.IndexOf ("\r\n", index + 1);
				lines ++;
			} 
			while (index != -1);
			
			return FontHeight * lines + yMargin;
		}
		
		protected override Size GetPreferredSize(Graphics g, object Value) 
		{
			Size NewSize = Size.Ceiling (g.MeasureString (this.GetText (Value), DataGridTableStyle.DataGrid.Font));
			// The width gains one pixel only when grid lines are solid, because xMargin is 0.
			NewSize.Width += (xMargin * 2 + this.DataGridTableGridLineWidth);
			NewSize.Height += yMargin;
			return NewSize;
		}
		
		protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum) 
		{
			this.Paint (g, Bounds, Source, RowNum, false);
		}
		/// <summary>
		/// AlignToRight is ignored; the brushes come from the table style colours.
		/// </summary>
		protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum, bool AlignToRight) 
		{
			Brush BackBrush = new SolidBrush (DataGridTableStyle.BackColor);
			Brush ForeBrush = new SolidBrush (DataGridTableStyle.ForeColor);
			
			string Text = this.GetText (GetColumnValueAtRow (Source, RowNum));
			
			g.FillRectangle (BackBrush, Bounds);
			
			// The text is drawn 2 pixels below the cell top.
			g.DrawString (Text, DataGridTableStyle.DataGrid.Font, ForeBrush, new Rectangle (Bounds.X, Bounds.Y + 2, Bounds.Width, Bounds.Height));
		}
		
		protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum, Brush BackBrush, Brush ForeBrush, bool AlignToRight) 
		{
			string Text = this.GetText (GetColumnValueAtRow (Source, RowNum));
			
			g.FillRectangle (BackBrush, Bounds);
			
			g.DrawString (Text, DataGridTableStyle.DataGrid.Font, ForeBrush, new Rectangle (Bounds.X, Bounds.Y + 2, Bounds.Width, Bounds.Height));
		}
		
		protected override void SetDataGridInColumn(DataGrid Value) 
		{
			base.SetDataGridInColumn (Value);
			// The combo is first taken out of any other grid, so it lives in at most one grid's
			// Controls; a null grid just removes it.
			if (this.Combo.Parent != Value && this.Combo.Parent != null)
				this.Combo.Parent.Controls.Remove (this.Combo);
			
			if (Value != null)
				Value.Controls.Add (Combo);
		}
		
		protected override void UpdateUI(CurrencyManager Source, int RowNum, string InstantText) 
		{
			this.Combo.Text = this.GetText (this.GetColumnValueAtRow (Source, RowNum));
			if (InstantText != null) 
				this.Combo.Text = InstantText;
		}
		#endregion
		#region Private Properties
		private int DataGridTableGridLineWidth 
		{
			get
			{
				if (this.DataGridTableStyle.GridLineStyle == DataGridLineStyle.Solid)
					return 1;
				else
					return 0;
			}
		}
		#endregion
		
		#region Private Methods
		private int xMargin = 0;
		private int yMargin = -1;

		/// <summary>
		/// Written only by Edit and read by RollBack.
		/// </summary>
		private string OldVal = new string (string.Empty.ToCharArray());
		private bool InEdit = false;
		
		/// <summary>
		/// Raised when the user has stopped editing of the column.
		/// </summary>
		public void EndEdit () 
		{
			InEdit = false;
			Invalidate();
		}
		private string GetText(object Value) 
		{
			// DBNull shows the column's NullText and null shows an empty string.
			if (Value == Convert.DBNull)
				return this.NullText;
			else if (Value != null)
				return Value.ToString();
			else
				return string.Empty;
		}
		
		private void HideComboBox () 
		{
			// Focus returns to the grid before hiding, so the keyboard focus is not left on an
			// invisible control.
			if (this.Combo.Focused) 
			{
				this.DataGridTableStyle.DataGrid.Focus();
			}
			
			this.Combo.Visible = false;
		}
		private void RollBack () 
		{
			this.Combo.Text = OldVal;
		}
		#endregion
	}
}
