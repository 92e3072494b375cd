/*
 * Base class for auditors. Subclasses describe themselves through AuditorInfo and write their
 * report to a stream in Audit, usually via GetXmlWriter, then StartContainer, their own content
 * and EndContainer. It holds the Progress and AuditIssue events, whose add and remove are
 * synchronized on the instance. The OnAuditIssue overloads funnel exceptions or messages into one
 * AuditIssueEventArgs, stamped with UTC time and the concrete type name, which AuditIssuesAuditor
 * collects. ToString and the container attributes read AuditorInfo, which subclasses rebuild on
 * each access.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml;

using Framework = MibeNo.Framework;
using Foundation = MibeNo.Foundation;

namespace MibeNo.Auditing 
{
    public abstract class AuditorBase : Foundation.DisposableBase, Framework.IAuditor, Framework.IProgressSource
    {
        public abstract Framework.AuditorInfo AuditorInfo
        {
            get;
        }

        public abstract void Audit(Stream output, NameValueCollection parameters);

        /// <summary>
        /// The default reply for a resource request is the HTTP OK constant; subclasses override
        /// this to serve content.
        /// </summary>
        public virtual string GetResponse(string resource, NameValueCollection parameters)
        {
            return Framework.Http.HttpOkResponse;
        }

        public virtual string ContentType
        {
            get { return "text/xml"; }
        }

        private event EventHandler progress;
        private event EventHandler auditIssue;

        public event EventHandler Progress
        {
            // MethodImplOptions.Synchronized locks on the instance, so concurrent subscribers do
            // not lose each other's handlers.
            [System.Runtime.CompilerServices.MethodImpl
                 (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { progress += value; }
            [System.Runtime.CompilerServices.MethodImpl
                 (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { progress -= value; }
        }


        public event EventHandler AuditIssue
        {
            [System.Runtime.CompilerServices.MethodImpl
                 (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { auditIssue += value; }
            [System.Runtime.CompilerServices.MethodImpl
                 (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { auditIssue -= value; }
        }

        protected XmlWriter GetXmlWriter(Stream output)
        {
            // The writer is not closed here, and the caller keeps ownership of the stream; callers
            // flush the writer themselves.
            XmlTextWriter writer = new XmlTextWriter(output, System.Text.Encoding.UTF8);
            return writer;
        }

        protected virtual void OnAuditIssue(Exception ex)
        {
            this.OnAuditIssue(null, ex);
        }

        protected virtual void OnAuditIssue(object state, Exception ex)
        {
            // The exception message becomes the issue message, and the full exception text,
            // including its stack trace, becomes the details.
            this.OnAuditIssue(state, ex.Message, ex.ToString());
        }

        protected virtual void OnAuditIssue(object state, string message, params object[] details)
        {
            // Context stays null for null state. A string is used as it is, and any other object
            // is described through Reflect.DescribeObject.
            string context = null;
            if (state != null)
            {
                if (state is string)
                {
                    context = state as string;
                }
                else
                {
                    context = Foundation.Reflect.DescribeObject(state);
                }
            }

            // With no subscribers the issue is dropped.
            if (auditIssue != null)
            {
                // Component is GetType().Name, so a subclass reports its own class name rather
                // than AuditorBase. The details are joined one per line.
                auditIssue(this, new AuditIssueEventArgs(
                                                         DateTime.UtcNow, 
                                                         this.GetType().Name,
                                                         context,
                                                         message,
                                                         Foundation.CollectionUtils.Join(details, Environment.NewLine)
                               )
                          );
            }
        }

        protected virtual void OnProgress(long current, long total) 
        {
            if (progress != null) 
            {
                // Progress is tagged with AuditorName and passes current and total through
                // unchanged.
                progress(this, new Foundation.ProgressEventArgs(AuditorInfo.AuditorName, null, current, total));
            }
        }

        /// <summary>
        /// Writes a container element header to the XmlWriter
        /// </summary>
        protected virtual void StartContainer(XmlWriter writer)
        {
            writer.WriteStartElement(AuditorInfo.ContainerName);
            writer.WriteAttributeString("auditor", AuditorInfo.AuditorName);
            writer.WriteAttributeString("version", AuditorInfo.Version.ToString());
        }

        /// <summary>
        /// Writes a container element footer to the XmlWriter
        /// </summary>
        protected virtual void EndContainer(XmlWriter writer)
        {
            // WriteFullEndElement forces an explicit closing tag, so a container with no children
            // is still written as a start and end tag pair rather than self-closed.
            writer.WriteFullEndElement();
        }

        public override string ToString()
        {
            return AuditorInfo.AuditorName;
        }
    }
}
