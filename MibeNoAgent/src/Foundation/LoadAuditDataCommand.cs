/*
 * Loads an audit data file into a DataTable through the model's data loader and keeps the auditor
 * name the loader returns. BeforeExecute requires the path and the model to be set first.
 * InnerExecute then calls LoadData. A zip or XML parse failure renames the file with a .bad suffix
 * and raises an ApplicationException. Progress events from the loader are passed on as this
 * command's own progress.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using ICSharpCode.SharpZipLib;
using MibeNo.Framework;
using log4net;

namespace MibeNo.Foundation
{
	public class LoadAuditDataCommand : Command
	{
		FirstResponseModel model;
		HostAudit hostAudit;

		string auditDataPath;
		DataTable dataTable;
		string auditorName;

		public LoadAuditDataCommand(string name, string displayName)
			: base (name, displayName)
		{
		}

		public FirstResponseModel Model
		{
			get { return model; }
			set { model = value; }
		}

		public HostAudit HostAudit
		{
			get { return hostAudit; }
			set { hostAudit = value; }
		}

		public string AuditDataPath
		{
			get { return auditDataPath; }
			set { auditDataPath = value; }
		}

		public DataTable DataTable
		{
			get { return dataTable; }
			set { dataTable = value; }
		}

		public string AuditorName
		{
			get { return auditorName; }
			set { auditorName = value; }
		}

		protected override void BeforeExecute()
		{
			if (this.auditDataPath == null)
			{
				throw new CommandException(this, "AuditDataPath is required");
			}

			if (this.model == null)
			{
				throw new CommandException(this, "Model is required");
			}
		}

		private static readonly ILog log = LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

		protected virtual void OnCorruptFile(Exception ex)
		{
			string destination = this.AuditDataPath + ".bad";
			log.InfoFormat("Renaming corrupt file \"{0}\" to \"{1}\"", this.AuditDataPath, destination);
			// Moving the file aside means later loads of the same path will not find it; File.Move
			// throws if a .bad file already exists there.
			File.Move(this.AuditDataPath, destination);

			// The parse error is kept as the inner exception.
			throw new ApplicationException(string.Format("The file {0} is corrupt and will not be loaded in the future.", Path.GetFileName(this.AuditDataPath)), ex);
		}

		protected override void InnerExecute()
		{
			try
			{
				this.LoadData();
			}
			catch (SharpZipBaseException ex)
			{
				OnCorruptFile(ex);
			}
			catch (XmlException ex)
			{
				OnCorruptFile(ex);
			}
		}

		public void LoadData()
		{
			// A table set by the caller is passed to the loader as is; a new one is made only when
			// none was set.
			if (this.dataTable == null)
			{
				this.dataTable = new DataTable();
			}

			this.model.DataLoader.Progress += new EventHandler(DataLoader_Progress);
			this.auditorName = this.model.DataLoader.Load(this.dataTable, this.auditDataPath);
			// A new delegate with the same target and method matches the one added above, so this
			// removes it.
			this.model.DataLoader.Progress -= new EventHandler(DataLoader_Progress);
		}

		private void DataLoader_Progress(object sender, EventArgs e)
		{
			// Only ProgressEventArgs carry a display name, which is replaced with this command's;
			// other arguments are passed on unchanged.
			ProgressEventArgs pex = e as ProgressEventArgs;

			if (pex != null)
			{
				pex.DisplayName = this.DisplayName;
			}

			this.OnProgress(e);
		}
	}
}
