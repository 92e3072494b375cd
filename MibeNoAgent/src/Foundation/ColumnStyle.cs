/*
 * Describes one grid column as a plain property bag. Fields start with defaults. The four-argument
 * constructor is also reached through the two-argument one, which passes width 60 and no format.
 * It overwrites the property name, header, width and format, and copies the header into the
 * tooltip.
 */
namespace MibeNo.Foundation
{
	/// <summary>
	/// Simplified description of DataGridColumn for export to Xml and deserialization by Silverlight clients.
	/// Created to work around the fact that DataGridColumns can not be publicly serialized.
	/// </summary>
	public class ColumnStyle
	{
		private string dataPropertyName;
		private string headerText;
		private string toolTip;
		private string format;
		/// <summary>
		/// The parameterless constructor keeps this default, while the other constructors always
		/// set it from their width argument.
		/// </summary>
		private int minimumWidth = 60;
		private bool visible = true;
		private bool resizable = true;
		/// <summary>
		/// No constructor sets these three flags, so columns start visible, resizable and
		/// read-only.
		/// </summary>
		private bool readOnly = true;

		public ColumnStyle()
		{
		}

		public ColumnStyle(string dataPropertyName, string headerText)
			: this(dataPropertyName, headerText, 60, null)
		{
		}

		public ColumnStyle(string dataPropertyName, string headerText, int width, string format)
		{
			this.dataPropertyName = dataPropertyName;
			this.headerText = headerText;
			this.minimumWidth = width;
			this.format = format;
			// Copied only once, so later HeaderText changes leave the tooltip as it was.
			this.toolTip = this.headerText;
		}

		public string DataPropertyName
		{
			get { return this.dataPropertyName; }
			set { this.dataPropertyName = value; }
		}

		public string HeaderText
		{
			get { return this.headerText; }
			set { this.headerText = value; }
		}

		public int MinimumWidth
		{
			get { return this.minimumWidth; }
			set { this.minimumWidth = value; }
		}

		public string ToolTip
		{
			get { return this.toolTip; }
			set { this.toolTip = value; }
		}

		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; }
		}

		public bool Resizable
		{
			get { return this.resizable; }
			set { this.resizable = value; }
		}

		public bool ReadOnly
		{
			get { return this.readOnly; }
			set { this.readOnly = value; }
		}

		public string Format
		{
			get { return this.format; }
			set { this.format = value; }
		}
	}
}
