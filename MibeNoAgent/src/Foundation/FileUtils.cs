/*
 * Copies a directory's files into a destination, creating it when absent, recursing into
 * subdirectories when asked and logging each step. A per-file IOException is logged and the copy
 * carries on, while a missing source directory makes the call do nothing.
 */
using System;
using System.IO;
using System.Reflection;

using log4net;

namespace MibeNo.Foundation
{
	public class FileUtils
	{
		private static ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

		public static void CopyDirectory(string source, string dest, bool overwrite, bool recurse)
		{
			CopyDirectory(source, dest, overwrite, recurse, null);
		}


		public static void CopyDirectory(string source, string dest, bool overwrite, bool recurse, EventHandler progress)
		{
			// Only the literal path strings are compared here, ignoring case.
			if(source.ToLower() == dest.ToLower())
				return;

			log.InfoFormat("CopyDirectory {0}{1}\"{2}\" to \"{3}\"", overwrite?"[overwrite] ":"[no overwrite] ", recurse?"[recurse] ":"[no recurse] ", source, dest);

			DirectoryInfo sourceDir = new DirectoryInfo(source);
			if(sourceDir.Exists)
			{
				FileInfo[] files = sourceDir.GetFiles();
				if(! Directory.Exists(dest))
				{
					log.Debug("Creating destination directory: " + dest);
					Directory.CreateDirectory(dest);
				}

				int i = 0;
				foreach(FileInfo fi in files)
				{
					i++;

					string targetFile = Path.Combine(dest, Path.GetFileName(fi.FullName));

					log.Debug("Copying from: " + fi.FullName);
					log.Debug("Copying to  : " + targetFile);

					// Progress is raised only for files that are actually copied. i counts every
					// file in this directory against files.Length, skipped ones included, and
					// restarts in each subdirectory.
					if( (!File.Exists(targetFile)) || overwrite )
					{
						try
						{
							if(progress != null)
							{
								progress(sourceDir, new ProgressEventArgs("Copying", fi.FullName, i, files.Length));
							}			

							fi.CopyTo(targetFile, true);

						}
						catch(System.IO.IOException ex)
						{
							log.WarnFormat("Failed to copy {0}: {1}", targetFile, ex.Message, ex);
						}
					}
					else
					{
						log.Info("Skipping file, target exists: " + targetFile);
					}
				}

				if(recurse)
				{
					DirectoryInfo[] dirs = sourceDir.GetDirectories();
					foreach (DirectoryInfo diSourceSubDir in dirs)
					{
						// Each subdirectory goes to a same-named folder under dest, with the same
						// options and progress handler.
						CopyDirectory(diSourceSubDir.FullName, Path.Combine( dest, Path.GetFileName(diSourceSubDir.FullName)), overwrite, recurse, progress);
					}
				}
			}
		}
	}
}
