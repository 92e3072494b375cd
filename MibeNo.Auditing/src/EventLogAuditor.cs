/*
 * Reads every entry of the System, Application and Security event logs on the local machine and
 * writes each one as an EventLogItem into the XML stream from GetXmlWriter. Audit gets the writer,
 * and WriteData opens a container and walks the logs in order, calling WriteEvent once per entry.
 * The container is closed in a finally block whether or not reading failed. An IOException from
 * any log is logged and aborts the audit. Any other failure is wrapped with the log's name and
 * reported through OnAuditIssue, and the logs after it are not read.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.Reflection;
using System.Xml;
using System.Diagnostics;

using log4net;

using MibeNo;
using MibeNo.Foundation;

using MibeNo.Framework;

namespace MibeNo.Auditing
{
    /// <summary>
    /// Contains the functionality to read the event logs on a given computer.
    /// </summary>
    public class EventLogAuditor : AuditorBase
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Built once in the constructor for EventLogItem and reused for every entry written.
        /// </summary>
        private Xml xml;

        /// <summary>
        /// Logs are read in this order, and each name is also copied into the item's log field.
        /// </summary>
        private string[] eventLogs = new string[] { "System", "Application", "Security" };

        public EventLogAuditor():base()
        {
            xml = new Xml(typeof(EventLogItem));
        }

        /// <summary>
        /// object representing the parameters collection value.
        /// </summary>
        /// <value>The object representing the parameters collection value.</value>
        public override AuditorInfo AuditorInfo =>
                    new AuditorInfo(
                        "w32eventlogs",
                        GetType().AssemblyQualifiedName,
                        ContentType,
                        "EventList",
                        true,
                        new AuditorParameterInfo[] { });

        /// <summary>
        /// Audits the event logs.
        /// </summary>
        /// <param name="output">The output.</param>
        /// <param name="parameters">The parameters.</param>
        public override void Audit(Stream output, NameValueCollection parameters)
        {
            var writer = this.GetXmlWriter(output);
            this.WriteData(writer, this.eventLogs);
            // The writer is flushed so buffered XML reaches output, but it is not closed here.
            writer.Flush();
        }

        private void WriteData(XmlWriter writer, string[] eventLogs)
        {
            // Opened before the try, so the finally at 192 closes it. Items written before a
            // failure stay inside the container.
            this.StartContainer(writer);

            try
            {
                try
                {
                    // This loop variable shadows the static logger field, which is why the logger
                    // is reached as EventLogAuditor.log below.
                    foreach (string log in eventLogs)
                    {
                        try
                        {
                            var eventLog = new EventLog(log);
                            foreach (EventLogEntry entry in eventLog.Entries)
                            {
                                // Both times are converted to UTC before GlobalTime formats them.
                                // Numeric fields are turned into strings so every item field is
                                // text.
                                this.WriteEvent(entry.Source, entry.Category,
                                    entry.CategoryNumber.ToString(), entry.EventID.ToString(),
                                    entry.Index.ToString(),
                                    entry.MachineName, entry.Message,
                                    GlobalTime.GetGlobalTimeString(entry.TimeGenerated.ToUniversalTime()),
                                    GlobalTime.GetGlobalTimeString(entry.TimeWritten.ToUniversalTime()),
                                    entry.UserName, entry.EntryType.ToString(), log, writer);
                            }
                        }
                        catch (System.IO.IOException io)
                        {
                            EventLogAuditor.log.Error(log, io);
                            // fatal
                            throw;
                        }
                        catch (Exception e)
                        {
                            // The log name becomes the message so the report shows which log
                            // failed. The wrapper is not an IOException, so the outer handler
                            // treats it as non-fatal.
                            throw new Exception(log, e);
                        }
                    }
                }
                catch (IOException)
                {
                    // fatal
                    throw;
                }
                catch (Exception e)
                {
                    // The handler sits outside the foreach, so the logs after a failed one are
                    // skipped.
                    OnAuditIssue(e);
                }
            }
            finally
            {
                // Runs even when an IOException is rethrown, so the container element is still
                // closed.
                EndContainer(writer);
            }
        }

        private void WriteEvent(string source, string category, string categoryNumber, string eventId, string index, string machine, string message, string genTime, string writtenTime, string user, string type, string eventLog, XmlWriter writer)
        {
            var item = new EventLogItem();

            item.source = source;
            item.category = category;
            item.categoryNum = categoryNumber;
            item.EID = eventId;
            item.index = index;
            item.machine = machine;
            item.message = message;
            item.genTime = genTime;
            item.writeTime = writtenTime;
            item.user = user;
            item.type = type;
            item.log = eventLog;

            xml.Serialize(writer, item);
        }
    }  //   class EventLogAuditor
}  //   namespace
