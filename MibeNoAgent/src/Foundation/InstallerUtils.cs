using System.Configuration.Install;
using System.Collections;
using System.IO;

using System.Reflection;

using System.Runtime.Serialization.Formatters.Binary;

namespace MibeNo.Foundation
{
	///
	/// Reusable class for common service installation steps
	/// 
	public class InstallerUtils
	{
		/// <summary>
		/// Only the file name of the assembly is kept for these, so the log and state files land in
		/// the current working directory, not beside the assembly.
		/// </summary>
		public static string installLogExt = ".installLog";
		public static string installStateExt = ".installState";
		public static string serviceAssemblyPathFormat = "/assemblypath={0}";

		public static void UninstallService(Installer installer, Assembly assembly)
		{
			//
			// This is here in case we need to uninstall an old version
			//
			InstallerUtils.UninstallService(installer, assembly.Location,
				Path.GetFileName(assembly.Location) + installLogExt,
				Path.GetFileName(assembly.Location) + installStateExt);
		}

		/// Uninstalls a Service installer.
		/// <param name = "installer">Service to uninstall</param>
		/// <param name = "assemblyPath">Path to the assembly containing the service installer</param>
		/// <param name = "installLogPath">Path to which the install log should be written</param>
		/// <param name = "installStatePath">Path to which the install state file is written</param>
		/// 
		/// example values for installLogPath and installStatePath:
		///		... assembly.Location is:   "d:\bar\MyService.exe";
		///		installLogPath   = Path.GetFileName( assembly.Location ) + InstallerUtils.installLogExt;
		///		installStatePath = Path.GetFileName( assembly.Location ) + InstallerUtils.installStateExt;	
		/// 
		public static void UninstallService(Installer installer, string assemblyPath,
			string installLogPath, string installStatePath)
		{
			// TransactedInstaller rolls back every added installer if any one of them fails.
			using (TransactedInstaller ti = new TransactedInstaller())
			{
				ti.Installers.Add(installer);
				
				BinaryFormatter formatter = new BinaryFormatter();

				Hashtable savedState = null;
				// With no state file the uninstall still runs, passing a null saved state.
				if (installStatePath != null && File.Exists(installStatePath))
				{
					using (FileStream fs = File.OpenRead(installStatePath))
						savedState = formatter.Deserialize(fs) as Hashtable;
				}

				// The installer reads the assembly path from this context parameter, e.g.
				// "/assemblypath=d:\bar\MyService.exe".
				string assemblyParameter = string.Format(serviceAssemblyPathFormat, assemblyPath);
				string[] installParams = new string[] { assemblyParameter };
				InstallContext installContext = new InstallContext(installLogPath, installParams);				
				ti.Context = installContext;
				ti.Uninstall(savedState);
			}
		}

		
		/// Installs a Service installer.
		/// <param name = "installer">Service to install</param>
		/// <param name = "assembly">Assembly containing the service installer</param>
		public static void InstallService(Installer installer, Assembly assembly,
			params string[] additionalParams)
		{
			InstallerUtils.InstallService(installer, assembly.Location,
				Path.GetFileName(assembly.Location) + installLogExt,
				Path.GetFileName(assembly.Location) + installStateExt,
				additionalParams);
		}

		/// Installs a Service installer.
		/// <param name = "installer">Service to install</param>
		/// <param name = "assemblyPath">Path to the assembly containing the service installer</param>
		/// <param name = "installLogPath">Path to which the install log should be written</param>
		/// <param name = "installStatePath">Path to which the install state file should be written</param>
		/// <param name = "additionalParams">Any additional command-line args that should be used during installation</param>
		/// 
		/// example values for installLogPath and installStatePath:
		///		... assembly.Location is:   "d:\bar\MyService.exe";
		///		installLogPath   = Path.GetFileName( assembly.Location ) + InstallerUtils.installLogExt;
		///		installStatePath = Path.GetFileName( assembly.Location ) + InstallerUtils.installStateExt;	
		/// 
		public static void InstallService(Installer installer, string assemblyPath,
			string installLogPath, string installStatePath, 
			params string[] additionalParams)
		{
			// A null additionalParams throws here, since ArrayList rejects a null collection.
			ArrayList parameters = new ArrayList( additionalParams );
			Hashtable savedState = new Hashtable();

			using (TransactedInstaller ti = new TransactedInstaller())
			{
				ti.Installers.Add(installer);

				string assemblyParameter = string.Format(serviceAssemblyPathFormat, assemblyPath);
				// The assembly path goes first, ahead of any caller-supplied arguments.
				parameters.Insert(0, assemblyParameter);

				string[] installParams = (string[]) parameters.ToArray(typeof(string));
				InstallContext installContext = new InstallContext(installLogPath, installParams);				
				ti.Context = installContext;

				// Install fills savedState, which is written out afterwards for a later uninstall
				// to read back.
				ti.Install(savedState);
			}

			BinaryFormatter formatter = new BinaryFormatter();
			// The state is written only after a successful install; a failed install throws before
			// reaching here.
			if (installStatePath != null)
			{
				// OpenWrite does not truncate, so a longer earlier file would keep trailing bytes
				// past the new content.
				using (FileStream fs = File.OpenWrite(installStatePath))
					formatter.Serialize(fs, savedState);
			}
		}
	}
}
