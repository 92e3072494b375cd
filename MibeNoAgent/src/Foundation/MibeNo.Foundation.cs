/*
 * Declares the contracts that tie together host audit storage, data import and export, loading
 * with progress, HTTP downloads, user authentication, search and work queuing, plus two delegate
 * types. Several interfaces build on others. IDataLoader extends IProgressSource. IStorageBound
 * joins IRefreshableData and IUpdatableData with an IHostAuditStore. IUserManager adds creating
 * users and setting passwords to the checks in IUserAuthenticator.
 */
namespace MibeNo.Foundation
{
	using System;
	using System.IO;
	using System.Data;
	using System.Threading;

	using MibeNo.Framework;

	public interface IAuditController
	{
		AuditorManager AuditorManager{get;set;}
		bool Start(Arguments arguments);
	}

	public interface IContextSource
	{
		object SelectedContext{get;}
	}

	/// <summary>
	/// Load receives the table to fill and a path. Because it also inherits IProgressSource, a
	/// caller can follow progress while it runs.
	/// </summary>
	public interface IDataLoader : IProgressSource
	{
		string Load(DataTable table, string path);
	}

	/// <summary>
	/// Export can go to a stream or to a file path with an overwrite flag. Both overloads take a
	/// DataFileInfo, the same type that ExportableDataFiles lists.
	/// </summary>
	public interface IExportableData
	{
		string ExportableDataDisplayName{get;}
		void ExportData(System.IO.Stream output, DataFileInfo dataFileInfo);
		void ExportData(string path, bool overwrite, DataFileInfo dataFileInfo);
		DataFileInfo[] ExportableDataFiles{get;}
	}


	/// <summary>
	/// Hosts are addressed by name alone. Audits are addressed by host name plus timestamp, and
	/// that pair is used to get, add, delete and fetch the results of one audit.
	/// </summary>
	public interface IHostAuditStore
	{
		HostCollection GetAllHosts();
		Host GetHost(string hostName);
		Host AddHost(string hostName);
		void UpdateHost(Host host);
		void DeleteHost(string hostName);
		
		HostAuditCollection GetHostAudits(string hostName);
		HostAudit GetHostAudit(string hostName, DateTime timeStamp);
		HostAudit AddHostAudit(string hostName, DateTime timeStamp);
		void UpdateHostAudit(HostAudit hostAudit);
		void DeleteHostAudit(string hostName, DateTime timeStamp);
		
		HostAuditResultCollection GetHostAuditResults(
			string hostName,
			DateTime timeStamp);
	}

	public interface IHttpClient
	{
		event EventHandler CredentialsRequired;

		byte[] DownloadData(
			string address);
		
		void DownloadFile(
			string address,
			string fileName);
	}

	/// <summary>
	/// Mirrors IExportableData for the reverse direction, with the same stream and path overloads,
	/// but without an overwrite flag.
	/// </summary>
	public interface IImportableData
	{
		string ImportableDataDisplayName{get;}
		void ImportData(System.IO.Stream input, DataFileInfo dataFileInfo);
		void ImportData(string path, DataFileInfo dataFileInfo);
		DataFileInfo[] ImportableDataFiles{get;}
	}

	public interface INonceManager
	{
		bool IsValidNonce(string nonce);
		string GetCurrentNonce();
	}

	/// <summary>
	/// Lets an IHttpClient be supplied from outside through a settable property.
	/// </summary>
	public interface IRequireHttpClient
	{
		IHttpClient HttpClient{get;set;}
	}


	public interface IRefreshableData
	{
		///<summary>Reload data from the store.</summary>
		void RefreshData(bool reload);
		event EventHandler DataRefreshed;
	}

	public interface IRuntimeVariablesProvider
	{
		void UpdateRuntimeVariables(RuntimeVariables variables);
	}

	public interface IScriptBuilder
	{
		void Build(Script script);
	}

	public interface ISearchable
	{
		void ClearResults();
		SearchableFieldInfo[] SearchableFields{get;}
		object Filter(string query);
		object Search(string query);

	}
	
	/// <summary>
	/// Gives one object both refresh and update operations, along with their events, and the store
	/// they work against.
	/// </summary>
	public interface IStorageBound : IRefreshableData, IUpdatableData
	{
		IHostAuditStore Store{get;set;}
	}
	

	/// <summary>
	/// Uses the same WaitCallback signatures as the two
	/// System.Threading.ThreadPool.QueueUserWorkItem overloads.
	/// </summary>
	public interface IThreadPool
	{
		void QueueUserWorkItem(WaitCallback callback);
		void QueueUserWorkItem(WaitCallback callback, object state);
	}

	public interface IUpdatableData
	{
		///<summary>Save data to the store.</summary>
		void UpdateData(bool persistToStorage);

		event EventHandler DataUpdated;
	}

	public interface IUserAuthenticator
	{
		string AuthenticationType{get;}

		string Realm{get;}

		bool UserExists(
			string username);

		bool IsUserPassword(
			string username,
			string testPass);

		
		string[] GetUserRoles(
			string username);

		string GetHashedPassword(
			string username);
	}

	/// <summary>
	/// Inherits every lookup and check from IUserAuthenticator and adds only AddUser and
	/// SetPassword.
	/// </summary>
	public interface IUserManager : IUserAuthenticator
	{
		void AddUser(
			string username,
			string password);

		void SetPassword(
			string username,
			string password);
	}

	public interface IWin32HostAuditData
	{
		System.TimeSpan RemoteTimeOffset{get;}
		bool HasSystemInfo{get;}
		bool HasFiles{get;}
		bool HasProcesses{get;}
		bool HasPorts{get;}
		bool HasServices{get;}
		bool HasEventLogs{get;}
		bool HasIssues{get;}
		bool HasRegistry{get;}
		bool HasTasks{get;}
	}

	/// <summary>
	/// Has the same bool parameter as IRefreshableData.RefreshData.
	/// </summary>
	public delegate void RefreshDataHandler(bool reload);
	public delegate void KeepParamsEventHandler(object sender, EventArgs e);

}
