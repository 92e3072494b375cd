namespace MibeNo.UI
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Supplies the read-only grid layout for the "w32system" table: host, machine, operating
	/// system, user and system date. The one record shows whole in the details pane.
	/// </summary>
	public class SystemInfoStyleSource : ITableStyleSource
	{
		private ReviewGridTableStyle style;

		private void InitializeTableStyle()
		{
			this.style = new MibeNo.UI.ReviewGridTableStyle();
			this.style.HeaderForeColor = SystemColors.ControlText;
			this.style.MappingName = "w32system";
			this.style.RowHeaderWidth = 24;
			this.style.ReadOnly = true;
			this.style.GridColumnStyles.AddRange(new DataGridColumnStyle[] {
				Column("hostname", "Host Name", 125),
				Column("machine", "Machine Name", 125),
				Column("OS", "Operating System", 200),
				Column("user", "Console User", 100),
				Column("date", "System Date (Host Time)", 150)});
		}

		private static DataGridTextBoxColumn Column(string mappingName, string headerText, int width)
		{
			DataGridTextBoxColumn column = new DataGridTextBoxColumn();
			column.MappingName = mappingName;
			column.HeaderText = headerText;
			column.ReadOnly = true;
			column.Width = width;
			return column;
		}

		public DataGridTableStyle TableStyle
		{
			get
			{
				if (null == this.style)
				{
					InitializeTableStyle();
				}
				return this.style;
			}
		}
	}
}
