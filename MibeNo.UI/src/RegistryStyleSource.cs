/*
 * Builds, on first use, the table style for a table named "w32registry" with three read-only
 * columns: key, value type and data size. TableStyle runs InitializeTableStyle only while the
 * style field is null and keeps returning that instance afterwards.
 */
namespace MibeNo.UI
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using MibeNo.Framework;

	public class RegistryStyleSource : ITableStyleSource
	{
		private ReviewGridTableStyle w32registryTableStyle;

		private System.Windows.Forms.DataGridTextBoxColumn keyColumnStyle;

		private System.Windows.Forms.DataGridTextBoxColumn typeColumnStyle;

		private System.Windows.Forms.DataGridTextBoxColumn dataSizeColumnStyle;

		/// <summary>
		/// Columns appear as key, type, data bytes. Widths total 591 pixels (456 + 80 + 55) beyond
		/// the 24-pixel row header, and the key column takes most of that.
		/// </summary>
		private void InitializeTableStyle()
		{
			this.w32registryTableStyle = new MibeNo.UI.ReviewGridTableStyle();
			this.keyColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.typeColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataSizeColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.w32registryTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																																										 this.keyColumnStyle,
																																										 this.typeColumnStyle,
																																										 this.dataSizeColumnStyle});
			this.w32registryTableStyle.HeaderForeColor = SystemColors.ControlText;
			this.w32registryTableStyle.MappingName = "w32registry";
			this.w32registryTableStyle.RowHeaderWidth = 24;
			// 
			// keyColumnStyle
			// 
			this.keyColumnStyle.Format = "";
			this.keyColumnStyle.FormatInfo = null;
			this.keyColumnStyle.HeaderText = "Key";
			this.keyColumnStyle.MappingName = "key";
			this.keyColumnStyle.ReadOnly = true;
			this.keyColumnStyle.Width = 456;
			// 
			// typeColumnStyle
			// 
			this.typeColumnStyle.Format = "";
			this.typeColumnStyle.FormatInfo = null;
			this.typeColumnStyle.HeaderText = "Type";
			this.typeColumnStyle.MappingName = "type";
			this.typeColumnStyle.ReadOnly = true;
			this.typeColumnStyle.Width = 80;
			// 
			// dataSizeColumnStyle
			// 
			this.dataSizeColumnStyle.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataSizeColumnStyle.Format = "";
			this.dataSizeColumnStyle.FormatInfo = null;
			this.dataSizeColumnStyle.HeaderText = "Data Bytes";
			this.dataSizeColumnStyle.MappingName = "keyValueSize";
			this.dataSizeColumnStyle.ReadOnly = true;
			this.dataSizeColumnStyle.Width = 55;
		}


		#region ITableStyleSource Members

		public DataGridTableStyle TableStyle
		{
			get
			{
				// The style is built on the first read only; every later read returns the same
				// object.
				if(null == this.w32registryTableStyle)
				{
					InitializeTableStyle();
				}
				return this.w32registryTableStyle;
			}
		}
		#endregion

	}
}
