using System;
using System.Windows.Forms;
using MibeNo.Foundation;

namespace MibeNo.UI
{
	/// <summary>
	/// A control that shows one object, set through SelectedObject.
	/// </summary>
	public interface IObjectViewer : IRefreshableData
	{
		object SelectedObject { get; set; }
	}

	/// <summary>
	/// Gives the grid's table style of one auditor's data.
	/// </summary>
	public interface ITableStyleSource
	{
		DataGridTableStyle TableStyle { get; }
	}

	/// <summary>
	/// Raises StatusChanged with StatusChangedEventArgs for the window's status bar.
	/// </summary>
	public interface IStatusProvider
	{
		event EventHandler StatusChanged;
	}

	public class StatusChangedEventArgs : EventArgs
	{
		private object statusMessage;

		public StatusChangedEventArgs()
		{
		}

		/// <summary>
		/// The status of an activity's event: its name and what became of it.
		/// </summary>
		public StatusChangedEventArgs(EventArgs e)
		{
			FailedEventArgs failed = e as FailedEventArgs;
			ActivityEventArgs activity = e as ActivityEventArgs;
			if (failed != null)
			{
				statusMessage = failed.SourceActivity.DisplayName + " failed: " + failed.Exception.Message;
			}
			else if (activity != null)
			{
				statusMessage = activity.SourceActivity.DisplayName + (activity.SourceActivity.IsStopped ? " finished." : " started.");
			}
		}

		public object StatusMessage
		{
			get { return statusMessage; }
			set { statusMessage = value; }
		}
	}
}

namespace MibeNo
{
	/// <summary>
	/// A viewer of one auditor's data, made for its definition and model.
	/// </summary>
	public interface IAuditDataViewer : MibeNo.UI.IObjectViewer, IRuntimeVariablesProvider
	{
		AuditorDefinition AuditorDefinition { get; set; }
		FirstResponseModel Model { get; set; }
		bool DetailsVisible { get; set; }
		bool DetailsFill { get; set; }
	}
}

namespace MibeNo.Foundation
{
	/// <summary>
	/// Data whose selection can be copied to the clipboard.
	/// </summary>
	public interface ICopyableData
	{
		string CopyableDataDisplayName { get; }
		void CopyData();
	}
}
