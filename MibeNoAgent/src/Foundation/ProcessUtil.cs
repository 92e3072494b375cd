/*
 * Runs an executable hidden, with all three standard streams redirected. GetProcessOutput starts
 * it through StartProcess, writes optional input, closes stdin, and drains stdout and stderr at
 * the same time before waiting for exit.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;

using MibeNo.Framework;
namespace MibeNo.Foundation
{
	public class ProcessUtil
	{
		public static Process StartProcess(string path, string args)
		{
			if(!File.Exists(path))
			{
				throw new ArgumentException("Executable not found at path: " + path);
			}
			
			ProcessStartInfo sinfo = new ProcessStartInfo(path, args);
			sinfo.CreateNoWindow = true;
			sinfo.WindowStyle = ProcessWindowStyle.Hidden;
			// Redirecting the standard streams requires UseShellExecute to be false.
			sinfo.UseShellExecute = false;
			sinfo.RedirectStandardInput = true;
			sinfo.RedirectStandardOutput = true;
			sinfo.RedirectStandardError = true;
			
			Process proc = new Process();
			proc.StartInfo = sinfo;
			
			if(!proc.Start())
			{
				throw new ApplicationException("Failed to start " + path);
			}
			
			return proc;
		}
		
		public static string GetProcessOutput(string path, string args)
		{
			string errors;
			int exitCode = 0;
			return GetProcessOutput(path, args, null, out errors, out exitCode);
		}
		
		public static string GetProcessOutput(string path, string args, string input, out string errors, out int exitCode)
		{
			using(Process proc = StartProcess(path, args))
			{
				if(input != null)
				{
					proc.StandardInput.WriteLine(input);
					proc.StandardInput.Flush();
				}
				// Stdin is closed even when there is no input, so a child that reads until end of
				// input does not block forever.
				proc.StandardInput.Close();
				
				string errorText = null;
				// Stderr is read on its own thread because reading the two streams one after the
				// other could deadlock once the unread pipe's buffer fills.
				Thread errThread = new Thread(delegate() { errorText = proc.StandardError.ReadToEnd(); });
				errThread.Start();
				string output = proc.StandardOutput.ReadToEnd();
				errThread.Join();
				errors = errorText;
				
				proc.WaitForExit();
				exitCode = proc.ExitCode;
				
				return output;
			}
		}
	}
}
