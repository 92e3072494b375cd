/*
 * Gives a command a Result slot and a RuntimeVariables dictionary. Run executes on the calling
 * thread and returns whatever InnerExecute stored in Result.
 */
using System.Reflection;
using System.Xml.Serialization;

using log4net;

namespace MibeNo.Foundation
{
    /// <summary>
    /// Function
    /// </summary>
    public abstract class Function : Command
    {
		#region Logging

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        #endregion

        private object result;
        private RuntimeVariables variables = new RuntimeVariables();
        
        public Function()
        {
        }

        public Function(string name, string displayName)
            : base(name, displayName)
        {
        }

        [XmlIgnore]
        public RuntimeVariables Variables
        {
            get { return this.variables; }
            set { this.variables = value; }
        }

        /// <summary>
        /// Run and wait for results
        /// </summary>
        /// <returns>Result</returns>
        public virtual object Run(RuntimeVariables variables)
        {
 			// The argument becomes the command's Context; it does not replace the Variables
 			// property that subclasses use to resolve formats. Exceptions from Execute reach the
 			// caller.
 			Execute(variables);
			return Result;
        }

        public object Result
        {
            get { return this.result; }
            set { this.result = value; }
        }
    }
}
