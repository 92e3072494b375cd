using System;
using MibeNo.Framework;
using System.Reflection;

namespace MibeNo.Framework
{
	/// <summary>
	/// Refers to an Auditor and provides information about it
	/// ScanOptions will be Auditors, but with specific parameters filled in
	/// the FindInfo array must conform to the Parameters specification provided by this Info object
	/// </summary>
	public class AuditorInfo
	{
		/// <summary>
		/// Runtime instance name; may equal the type name, and AuditorInfoList.GetAuditorNames
		/// returns these values.
		/// </summary>
		private string auditorName;
		/// <summary>
		/// Name referring to the runtime instance of the auditor
		/// May also be equal to typeName
		/// </summary>
		public string AuditorName
		{
			get { return auditorName; }
			set { auditorName = value; }
		}

		private string aliasesAuditorName;
		public string AliasesAuditorName
		{
			get { return aliasesAuditorName; }
			set { aliasesAuditorName = value; }
		}

		/// <summary>
		/// Defaults to the version of the assembly holding this class, not of the auditor's own
		/// assembly, unless set.
		/// </summary>
		private System.Version version = Assembly.GetExecutingAssembly().GetName().Version;
		public System.Version Version
		{
			get { return version; }
			set { version = value; }
		}

		private string description;
		/// <summary>
		/// Describes what the auditor does
		/// </summary>
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// The property is named Stateless but reads and writes this field named stateful, and the
		/// constructor's stateful argument lands here, so both names refer to one flag.
		/// </summary>
		private bool stateful;
		/// <summary>
		/// True/False if Auditor can be executed multiple times concurrently
		/// </summary>
		public bool Stateless
		{
			get { return stateful; }
			set { stateful = value; }
		}

		private string contentType;
		/// <summary>
		/// Reports content type of xml results
		/// </summary>
		public string ContentType
		{
			get { return contentType; }
			set { contentType = value; }
		}


		/// <summary>
		/// Null when the default constructor is used; through the params constructor it becomes an
		/// empty array if no parameters are passed.
		/// </summary>
		private AuditorParameterInfo[] parameters;
		/// <summary>
		/// Describes the parameters required to instantiate the auditor
		/// </summary>
		public AuditorParameterInfo[] Parameters
		{
			get { return parameters; }
			set { parameters = value; }
		}

		/// <summary>
		/// Documented layout is host:directory:username:password, so this string may carry
		/// credentials.
		/// </summary>
		private string source;
		/// <summary>
		/// Indicates where the files containing the software may be obtained (host:directory:username:password)
		/// </summary>
		public string Source
		{
			get { return source; }
			set { source = value; }
		}

		private string containerName;
		public string ContainerName
		{
			get { return containerName; }
			set { containerName = value; }
		}

		public AuditorInfo()
		{
		}

		/// <summary>
		/// Version and Description are not taken here; Version keeps the executing assembly's
		/// version and Description stays null.
		/// </summary>
		public AuditorInfo(string auditorName, string source, string contentType, string containerName, bool stateful, params AuditorParameterInfo[]parameters)
		{
			this.auditorName = auditorName;
			this.source = source;
			this.contentType = contentType;
			this.containerName = containerName;
			this.stateful = stateful;
			this.parameters = parameters;
		}
	}
}
