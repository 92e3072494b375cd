/*
 * Declares marker attributes for settings properties and CommandLine entry points taking a
 * settings object and arguments. CommandLineApp blocks a console program until the user presses
 * Enter or QuitInteractive is called.
 */
using System;

namespace MibeNo.Foundation
{
	[AttributeUsage( AttributeTargets.Property, AllowMultiple=true )]
	public class RequiredForAttribute : Attribute
	{
		public bool IgnoreCase
		{
			get { return ignoreCase; }
			set { ignoreCase = value; }
		}
		private bool ignoreCase = true;
		
		public RequiredForAttribute(string associatedArgument)
		{
		}
	}

	[AttributeUsage( AttributeTargets.Property )]
	public class RequiredAttribute : Attribute
	{
		public RequiredAttribute()
		{
		}
	}

	public class CommandLineValidator
	{
	}

	public class CommandLine
	{
		public static void Validate(object settings, string[] args)
		{
		}

		public void Configure(object settingsObject, string[] args)
		{
		}
	}

	public class CommandLineApp
	{
		/// <summary>
		/// Set by the input thread or by QuitInteractive and never reset, so once it is set any
		/// later RunInteractive call returns at once.
		/// </summary>
		private System.Threading.ManualResetEvent interactiveQuit = new System.Threading.ManualResetEvent(false);

		public virtual void RunInteractive()
		{
			System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(WaitForInputProc));
			t.IsBackground = true;
			t.Start();
		
			interactiveQuit.WaitOne();
		}

		public virtual void QuitInteractive()
		{
			interactiveQuit.Set();
		}


		protected virtual void WaitForInputProc()
		{
			Console.WriteLine("Press Enter to quit");
			Console.ReadLine();
			interactiveQuit.Set();
		}

		
	}
}
