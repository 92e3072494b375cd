/*
 * Runs a list of child commands in order on the calling thread. BeforeExecute shares this script's
 * Variables with nested scripts and checks the children before any of them runs. InnerExecute then
 * starts each child synchronously with this script's Context and counts progress in steps.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

using log4net;

namespace MibeNo.Foundation
{
	/// <summary>
	/// Represents a collection of Commands and related settings.
	/// </summary>
	public class Script : Function
	{
		#region Logging
		
		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		#endregion

        public Script() : base()
        {
        }
        
        public Script(string name, string displayName) : base(name, displayName)
		{
		}

		private bool failOnScriptCommandException = true;
		public bool FailOnScriptCommandException
		{
			get { return failOnScriptCommandException; }
			set { failOnScriptCommandException = value; } 
		}

		public override object Run(RuntimeVariables variables)
		{
			return base.Run (variables);
		}

		#region Execute
		
		protected override void BeforeExecute()
		{
			foreach (Command command in Commands)
			{
				Script script = command as Script;
				if (script != null)
				{
					// chain the variable dictionary to the subscript.
					script.Variables = Variables;

					// Nested scripts are checked by calling BeforeExecute directly rather than
					// CanExecute, so their failures propagate as the original exception.
					script.BeforeExecute ();
				}
				else
				{
					if (!command.CanExecute)
					{
						throw new CommandException(command, "Cannot execute at this time");
					}
				}
			}
		}


        private CommandCollection commands = new CommandCollection();

        protected override void InnerExecute()
        {
            // Both assignments raise Progress. With three commands, the steps go 0 of 3, then 1, 2
            // and 3 as each child finishes.
            CurrentStep = 0;
            TotalSteps = commands.Count;
			lock (Commands.SyncRoot)
			{
				foreach (Command command in Commands)
				{
					try
					{
						this.StatusString = command.DisplayName;
						
						command.Start(Context, false);
					}
					catch (Exception ex)
					{
						log.Warn(command, ex);
						
						if (failOnScriptCommandException)
						{
							throw;
						}
					}
					finally
					{
						// Runs even when a child throws. With the fail flag off, a failed child
						// still advances the count; with it on, the count is raised before the
						// exception leaves the loop.
						CurrentStep++;
					}
				}
			}
        }
		
		public CommandCollection Commands
		{
			get { return commands; }
			set { commands = value; } 
		}
		
		#endregion
    }
}
