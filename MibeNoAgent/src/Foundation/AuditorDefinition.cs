using System;

namespace MibeNo.Foundation
{
	/// <summary>
	/// What the console knows of one auditor: its place among the tabs, its names, and the type
	/// names of its viewer, its data loader and its grid style source.
	/// </summary>
	public class AuditorDefinition : IComparable
	{
		private int order;
		private string auditorName;
		private bool enabled;
		private string displayName;
		private string description;
		private string viewerType;
		private string loaderType;
		private string styleSourceType;
		private bool singleRecordView;
		private Style style;

		public AuditorDefinition()
		{
		}

		public AuditorDefinition(int order, string auditorName, bool enabled, string displayName,
			string description, string viewerType, string loaderType, string styleSourceType)
		{
			this.order = order;
			this.auditorName = auditorName;
			this.enabled = enabled;
			this.displayName = displayName;
			this.description = description;
			this.viewerType = viewerType;
			this.loaderType = loaderType;
			this.styleSourceType = styleSourceType;
		}

		public int Order { get { return order; } set { order = value; } }
		public string AuditorName { get { return auditorName; } set { auditorName = value; } }
		public bool Enabled { get { return enabled; } set { enabled = value; } }
		public string DisplayName { get { return displayName; } set { displayName = value; } }
		public string Description { get { return description; } set { description = value; } }
		public string ViewerType { get { return viewerType; } set { viewerType = value; } }
		public string LoaderType { get { return loaderType; } set { loaderType = value; } }
		public string StyleSourceType { get { return styleSourceType; } set { styleSourceType = value; } }

		/// <summary>
		/// The grid style of the auditor's data, where it has one.
		/// </summary>
		public Style Style { get { return style; } set { style = value; } }

		/// <summary>
		/// The auditor gives one record, shown as details filling the viewer.
		/// </summary>
		public bool SingleRecordView { get { return singleRecordView; } set { singleRecordView = value; } }

		/// <summary>
		/// Definitions sort by their order.
		/// </summary>
		public int CompareTo(object obj)
		{
			return order.CompareTo(((AuditorDefinition) obj).order);
		}
	}
}
