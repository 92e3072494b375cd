using MibeNo.Framework;

namespace MibeNo.Foundation
{
    /// <summary>
    /// Inherits a fresh GUID id and UTC creation time from EntityBase, so each reported issue is
    /// distinct even when its message repeats.
    /// </summary>
    public class AuditIssueItem : MibeNo.Framework.EntityBase
    {
        public AuditIssueItem() : base() { }

        /// <summary>
        /// Free text that groups issues by the auditor or component that hit them; nothing here
        /// validates it against known auditor names.
        /// </summary>
        private string component;
        /// <summary>
        /// refers to the auditor name, or other component in which the issue was found
        /// </summary>
        public string Component
        {
            get { return component; }
            set { component = value; }
        }

        /// <summary>
        /// Free text naming what was being processed when the issue arose, kept apart from Message
        /// and Details.
        /// </summary>
        private string context;
        /// <summary>
        /// refers to the items that were in context when the issue was encountered
        /// </summary>
        public string Context
        {
            get { return context; }
            set { context = value; }
        }

        private string message;
        /// <summary>
        /// Summary of issue
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        private string details;
        /// <summary>
        /// Details of issue
        /// </summary>
        public string Details
        {
            get { return details; }
            set { details = value; }
        }
    }
}
