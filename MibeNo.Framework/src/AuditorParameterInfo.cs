using System;

namespace MibeNo.Framework
{
	/// <summary>
	/// Summary description for AuditorParameter.
	/// </summary>
	public class AuditorParameterInfo
	{
		/// <summary>
		/// All fields start null; Type is a free-form string that nothing here checks against a
		/// fixed list.
		/// </summary>
		public AuditorParameterInfo()
		{
		}

		string name;
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// String,Number,Sqlexpress remote file,remote filepath,... the kind of parameter
		/// </summary>
		string type;
		/// <summary>
		/// The kind of value the parameter takes, used to decide how the auditor reads its
		/// parameter.
		/// </summary>
		public string Type
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>
		/// How this parameter is used by the Auditor
		/// </summary>
		string description;
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
	}
}
