/*
 * Lists the local machine's TCP and UDP endpoints through IPHelper and writes one PortItem per
 * table row into the XML output. WriteData opens the container and tries the extended TCP table,
 * which carries the owning process id and name. If that call throws, it falls back to the basic
 * TCP table, and it then does the same for UDP. Each row field is read in its own try block, so an
 * unreadable field becomes an empty string instead of dropping the row. The container is closed in
 * a finally block.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.Reflection;
using System.Xml;
using System.Diagnostics;

using log4net;

using MibeNo.Foundation;
using MibeNo.Foundation.Net;

using MibeNo.Framework;

namespace MibeNo.Auditing
{
    /// <summary>
    /// Contains the functionality to look at the ports  on a given computer.
    /// </summary>
    public class PortsAuditor : AuditorBase
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Built once in the constructor for PortItem and reused for every row.
        /// </summary>
        private Xml xml;

        /// <summary>
        /// Used to audit a port.
        /// </summary>
        /// <param name="output">The used to output the content.</param>
        /// <param name="parameters">Unused parameters.</param>
        public override void Audit(Stream output, NameValueCollection parameters)
        {
            // The parameters are ignored; the output is the same for any request.
            var writer = this.GetXmlWriter(output);
            this.WriteData(writer);
            writer.Flush();
        }

        public PortsAuditor() : base()
        {
            xml = new Xml(typeof(PortItem));
        }

        /// <summary>
        /// object representing the parameters collection value.
        /// </summary>
        public override AuditorInfo AuditorInfo =>
                    new AuditorInfo(
                        "w32ports",
                        GetType().AssemblyQualifiedName,
                        ContentType,
                          "PortList",
                          true,
                        new AuditorParameterInfo[] { });

        /// <summary>
        /// Gets the process path.
        /// </summary>
        /// <param name="pid"></param>
        protected string GetProcessPath(int pid)
        {
            try
            {
                // GetProcessById throws when no process has that id, for example after it exits.
                // Reading MainModule can throw when the process's modules cannot be read.
                var process = System.Diagnostics.Process.GetProcessById(pid);
                var module = process.MainModule;
                var path = module.FileName;
                return path;
            }
            catch (Exception e)
            {
                // The error is returned as text in braces, so the path field shows the reason.
                // Callers therefore get a string in both cases.
                return "{" + e.Message + "}";
            }
        }

        protected virtual void WriteExtendedTcpConnections(XmlWriter writer)
        {
            // A new helper is created and disposed for each table read.
            using (var helper = new IPHelper())
            {
                helper.GetExTcpConnections();
                // The loop is bounded by the reported entry count, not by the length of the array.
                var count = helper.TcpExConnections.dwNumEntries;
                var table = helper.TcpExConnections.table;
                // A null table means no rows, so nothing is written for this protocol.
                if (table == null)
                {
                    return;
                }
                for (int i = 0; i < count; i++)
                {
                    // Starts empty so a failed lookup still leaves a value to write.
                    var path = string.Empty;
                    try
                    {
                        int pid = table[i].dwProcessId;
                        path = this.GetProcessPath(pid);
                    }
                    catch (Exception getPathError)
                    {
                        log.Warn("Extended TCP GetProcessById", getPathError);
                    }

                    var processName = string.Empty;
                    try
                    {
                        processName = Convert.ToString(table[i].ProcessName);
                    }
                    catch (Exception pnf)
                    {
                        log.Warn("ProcessName unavailable", pnf);
                    }

                    var processId = string.Empty;
                    try
                    {
                        processId = Convert.ToString(table[i].dwProcessId);
                    }
                    catch (Exception pidEx)
                    {
                        log.Warn("ProcessID Unavailable", pidEx);
                    }

                    var localAddress = string.Empty;
                    try
                    {
                        localAddress = Convert.ToString(table[i].Local.Address);
                    }
                    catch (Exception laEx)
                    {
                        log.Warn("Local Address Unavailable", laEx);
                    }

                    var localPort = string.Empty;
                    try
                    {
                        localPort = Convert.ToString(table[i].Local.Port);
                    }
                    catch (Exception lpEx)
                    {
                        log.Warn("Local Port Unavailable", lpEx);
                    }

                    var remoteAddress = string.Empty;
                    try
                    {
                        remoteAddress = Convert.ToString(table[i].Remote.Address);
                    }
                    catch (Exception raEx)
                    {
                        log.Warn("Remote Address Unavailable", raEx);
                    }

                    var remotePort = string.Empty;
                    try
                    {
                        remotePort = Convert.ToString(table[i].Remote.Port);
                    }
                    catch (Exception rpEx)
                    {
                        log.Warn("Remote Port Unavailable", rpEx);
                    }

                    var status = string.Empty;
                    try
                    {
                        status = Convert.ToString(table[i].StrgState);
                    }
                    catch (Exception stateEx)
                    {
                        log.Warn("StrgState Unavailable", stateEx);
                    }

                    // Every row from this table is tagged "TCP".
                    this.WritePort(processName,
                            processId,
                            localAddress, localPort,
                            remoteAddress, remotePort,
                            status,
                           "TCP",
                           path,
                           writer);
                }
            }
        }   //   GetExTcpConnections()

        protected virtual void WriteTcpConnections(XmlWriter writer)
        {
            using (var helper = new IPHelper())
            {
                // The basic table carries no owning process, so the process, pid and path fields
                // are written empty.
                helper.GetTcpConnections();
                var count = helper.TcpConnections.dwNumEntries;
                var table = helper.TcpConnections.table;
                if (table == null)
                {
                    return;
                }
                for (int i = 0; i < count; i++)
                {
                    var ip = string.Empty;
                    try
                    {
                        ip = Convert.ToString(table[i].Local.Address);
                    }
                    catch (Exception laEx)
                    {
                        log.Warn("Local Address Unavailable", laEx);
                    }

                    var localPort = string.Empty;
                    try
                    {
                        localPort = Convert.ToString(table[i].Local.Port);
                    }
                    catch (Exception lpEx)
                    {
                        log.Warn("Local Port Unavailable", lpEx);
                    }

                    var remoteAddress = string.Empty;
                    try
                    {
                        remoteAddress = Convert.ToString(table[i].Remote.Address);
                    }
                    catch (Exception raEx)
                    {
                        log.Warn("Remote Address Unavailable", raEx);
                    }

                    var remotePort = string.Empty;
                    try
                    {
                        remotePort = Convert.ToString(table[i].Remote.Port);
                    }
                    catch (Exception rpEx)
                    {
                        log.Warn("Remote Port Unavailable", rpEx);
                    }

                    var status = string.Empty;
                    try
                    {
                        status = Convert.ToString(table[i].StrgState);
                    }
                    catch (Exception strgEx)
                    {
                        log.Warn("Strg Unavailable", strgEx);
                    }

                    this.WritePort(string.Empty, string.Empty,
                            ip, localPort, remoteAddress, remotePort,
                            status,
                            "TCP",
                            string.Empty,
                            writer);
                }
            }
        }   //   GetTcpConnections()

        protected virtual void WriteExtendedUdpConnections(XmlWriter writer)
        {
            using (var helper = new IPHelper())
            {
                helper.GetExUdpConnections();
                var count = helper.UdpExConnections.dwNumEntries;
                var table = helper.UdpExConnections.table;
                if (table == null)
                {
                    return;
                }
                for (int i = 0; i < count; i++)
                {
                    var path = string.Empty;
                    try
                    {
                        var processId = table[i].dwProcessId;
                        path = this.GetProcessPath(processId);
                    }
                    catch (Exception getPathError)
                    {
                        log.Warn("Extended UDP GetProcessById", getPathError);
                    }

                    var processName = string.Empty;
                    try
                    {
                        processName = Convert.ToString(table[i].ProcessName);
                    }
                    catch (Exception pnf)
                    {
                        log.Warn("ProcessName unavailable", pnf);
                    }

                    // Unlike the other fields here, the pid, local address and local port are
                    // converted without their own try. A failure escapes the loop and triggers the
                    // basic-table fallback in WriteData.
                    this.WritePort(processName,
                            Convert.ToString(table[i].dwProcessId),
                            Convert.ToString(table[i].Local.Address),
                            Convert.ToString(table[i].Local.Port),
                            string.Empty, string.Empty,
                            string.Empty,
                            "UDP",
                            path,
                            writer);
                }
            }
        }   //   GetExUdpConnections()

        /// <summary>
        /// Retrieve an array of local ports bound.
        /// </summary>
        /// <returns></returns>
        /// <param name="writer">The used to write.</param>
        protected virtual void WriteUdpConnections(XmlWriter writer)
        {
            using (var helper = new IPHelper())
            {
                helper.GetUdpConnections();
                var count = helper.UdpConnections.dwNumEntries;
                var table = helper.UdpConnections.table;
                if (table == null)
                {
                    return;
                }
                // The entry count is re-read from the helper on each pass rather than from the
                // local count.
                for (int i = 0; i < helper.UdpConnections.dwNumEntries; i++)
                {
                    string ip = string.Empty;
                    
                    try
                    {
                        ip = Convert.ToString(table[i].Local.Address);
                    }
                    catch (Exception laEx)
                    {
                        log.Warn("Local Address Unavailable", laEx);
                    }

                    var localPort = string.Empty;
                    try
                    {
                        localPort = Convert.ToString(table[i].Local.Port);
                    }
                    catch (Exception lpEx)
                    {
                        log.Warn("Local Port Unavailable", lpEx);
                    }

                    // UDP rows have no remote endpoint or state, so those fields are written
                    // empty.
                    this.WritePort(string.Empty, string.Empty,
                           ip, localPort, string.Empty, string.Empty,
                           string.Empty, "UDP", string.Empty, writer);


                }
            }
        }   //   GetUdpConnections()

        /// <summary>
        /// Writes the data.
        /// </summary>
        /// <param name="writer">The used to write.</param>
        protected void WriteData(XmlWriter writer)
        {
            try
            {
                // Opened inside the outer try, so the finally still closes the container if this
                // call throws.
                this.StartContainer(writer);
                try
                {
                    this.WriteExtendedTcpConnections(writer);
                }
                catch (Exception extEx)
                {
                    log.Info("Extended TCP Information Unavailable", extEx);
                    try
                    {
                        // Rows already written by the extended call before it failed stay in the
                        // output, so the basic table can repeat them.
                        this.WriteTcpConnections(writer);
                    }
                    catch (Exception ex)
                    {
                        // A failure of the fallback is only logged, not reported as an audit
                        // issue, and that protocol's rows are missing.
                        log.Warn(ex);
                    }
                }
                try
                {
                    this.WriteExtendedUdpConnections(writer);
                }
                catch (Exception extEx)
                {
                    log.Info("Extended UDP Information Unavailable", extEx);
                    try
                    {
                        this.WriteUdpConnections(writer);
                    }
                    catch (Exception ex)
                    {
                        log.Warn(ex);
                    }
                }
            }
            catch (Exception e)
            {
                // Only failures outside the per-protocol blocks reach here, such as one from
                // StartContainer.
                log.Error("PortList.getData", e);
                OnAuditIssue(e);
            }
            finally
            {
                this.EndContainer(writer);
            }
        }

        /// <summary>
        /// Writes the port.
        /// </summary>
        /// <param name="process">The process.</param>
        /// <param name="pid">The pid.</param>
        /// <param name="localIP">The local IP.</param>
        /// <param name="localPort">The local port.</param>
        /// <param name="remoteIP">The remote IP.</param>
        /// <param name="remotePort">The remote port.</param>
        /// <param name="state">The state.</param>
        /// <param name="writer">The used to write.</param>
        private void WritePort(string process, string pid,
            string localIP, string localPort, string remoteIP, string remotePort,
            string state, string protocol, string path, XmlWriter writer)
        {
            var item = new PortItem();

            item.process = process;
            item.pid = pid;
            item.localIP = localIP;
            item.localPort = localPort;
            item.remoteIP = remoteIP;
            item.remotePort = remotePort;
            item.state = state;
            item.protocol = protocol;
            item.path = path;

            // Skips the debug call entirely when debug logging is off.
            if (log.IsDebugEnabled)
            {
                log.Debug(item);
            }
            // Each row is serialized straight into the open container.
            xml.Serialize(writer, item);
        }
    }  //   class PortsAuditor
}  //   namespace
