/*
 * Collects issue events raised by other auditors into a bounded in-memory list and writes them out
 * as XML when audited. HookIssueEvent subscribes OnAuditIssue to each auditor's AuditIssue event.
 * Each event appends its item, then the oldest entries past the cap are trimmed. Audit serializes
 * the current list inside a container element and empties the list when a reset parameter is
 * given. AuditIssueEventArgs carries one item, either passed in whole or built from its parts.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using log4net; 
using System.Reflection;

using Framework = MibeNo.Framework;
using Foundation = MibeNo.Foundation;

namespace MibeNo.Auditing 
{

    public class AuditIssuesAuditor : AuditorBase
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Read from settings with 5000 as the default, and Convert.ToInt32 throws if the stored
        /// value is not an integer. A cap of zero or less leaves the list empty after every add.
        /// </summary>
        private long maxAuditorIssues =
            Convert.ToInt32(Settings.GetSetting("AuditorManager.MaxAuditorIssues", Convert.ToString(5000)));

        private ArrayList auditorIssues = new ArrayList();

        public long MaxAuditorIssues 
        {
            get { return maxAuditorIssues; }
            set { maxAuditorIssues = value; }
        }

        public override Framework.AuditorInfo AuditorInfo
        {
            get
            {
                return new Framework.AuditorInfo
                    ("issues", this.GetType().AssemblyQualifiedName, ContentType, "AuditIssueList", false);
            }
        }

        public Foundation.AuditIssueItem[] AuditorIssues
        {
            get 
            {
                // Copies into a typed array, so callers get a snapshot that later adds or removals
                // do not change.
                return (Foundation.AuditIssueItem[])
                  auditorIssues.ToArray
                     (typeof(Foundation.AuditIssueItem));
            }
        }

        public void HookIssueEvent(ICollection auditors)
        {
            // Entries that are not Framework.IAuditor are skipped. If this auditor is in the
            // collection, it subscribes to its own event too.
            foreach (object auditor in auditors)
            {
                Framework.IAuditor castauditor = auditor as Framework.IAuditor;
                if (castauditor != null)
                {
                    castauditor.AuditIssue += new EventHandler(OnAuditIssue);
                }
            }
        }

        public void OnAuditIssue(object sender, EventArgs e)
        {
            // Events carrying any other EventArgs type are ignored.
            AuditIssueEventArgs issueArgs = e as AuditIssueEventArgs;
            if (issueArgs == null)
            {
                return;
            }

            auditorIssues.Add(issueArgs.AuditIssueItem);

            // Drops from the front so the newest entries are kept: with a cap of 3 holding A, B
            // and C, adding D removes A and leaves B, C, D.
            while (auditorIssues.Count > maxAuditorIssues)
            {
                auditorIssues.RemoveAt(0);
            }
        }

        public override void Audit(Stream output, System.Collections.Specialized.NameValueCollection parameters)
        {
            XmlWriter writer = this.GetXmlWriter(output);
            this.StartContainer(writer);

            XmlSerializer xmlResult = new XmlSerializer(typeof(Foundation.AuditIssueItem));
            foreach (Foundation.AuditIssueItem issueItem in auditorIssues)
            {
                xmlResult.Serialize(writer, issueItem);
            }

            this.EndContainer(writer);
            writer.Flush();

            // Only the presence of reset is checked, so any value clears the list. The clear comes
            // after writing, so this output still holds the issues.
            if (parameters["reset"] != null)
            {
                auditorIssues.Clear();
            }
        }
    }

    public class AuditIssueEventArgs : EventArgs
    {
        /// <summary>
        /// The first constructor replaces this default instance; only the second constructor fills
        /// it.
        /// </summary>
        private Foundation.AuditIssueItem auditIssueItem = new Foundation.AuditIssueItem();
        public Foundation.AuditIssueItem AuditIssueItem 
        {
            get { return auditIssueItem; }
            set { auditIssueItem = value; }
        }
        #region Constructors

        public AuditIssueEventArgs(Foundation.AuditIssueItem issue)
        {
            this.auditIssueItem = issue;
        }

        public AuditIssueEventArgs(DateTime timeStamp, string component, string context, string message, string deatils)
        {
            auditIssueItem.EntityCreated = timeStamp;
            auditIssueItem.Component = component;
            auditIssueItem.Context = context;
            auditIssueItem.Message = message;
            auditIssueItem.Details = deatils;
        }
        #endregion
    }
}
