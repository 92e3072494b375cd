using System;
using System.Diagnostics;
using System.Reflection;

namespace MibeNo.Foundation
{
	public sealed class AssemblyUtils
	{
		/// <summary>
		/// The file version of this assembly.
		/// </summary>
		public static Version GetAssemblyFileVersion()
		{
			return new Version(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion);
		}
	}
}
