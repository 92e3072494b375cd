/*
 * Runs auditors from the command line and writes each one's output to a file under
 * basedir\hostname\timestamp. Start handles the help and list switches, reads the options and
 * probes that the base directory is writable. It then builds the output directory and a shared
 * parameter collection, and calls Audit. Audit walks the requested auditor names, skips excluded
 * or unknown ones, and runs each through AuditProc, either inline or, with -mt, on a
 * LongRunningThreadPool. In threaded mode AuditProc decrements a counter and signals an event, and
 * Audit waits on that event until the pool reports no work or the counter reaches zero.
 * AuditorManager must be set before Start.
 */
using System;
using System.IO;
using Framework = MibeNo.Framework;
using Foundation = MibeNo.Foundation;
using System.Reflection;
using System.Threading;
using System.Collections.Specialized;
using log4net;

namespace MibeNo
{
    public class CommandLineAuditController : Foundation.IAuditController
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Fields

        private AuditorManager auditorManager;
        /// <summary>
        /// Each Set releases one wait, and several Sets before a wait merge into one release, which
        /// is why the wait loop re-checks counts instead of counting signals.
        /// </summary>
        private AutoResetEvent auditorDone = new AutoResetEvent(false);
        /// <summary>
        /// Number of queued auditors not yet finished. It is changed only through Interlocked and
        /// read with VolatileRead, since worker threads decrement it.
        /// </summary>
        private int remainingAuditors = 0;
        private Foundation.LongRunningThreadPool threadPool;

        /// <summary>
        /// Used when -a is not given, and also printed by -l.
        /// </summary>
        private static readonly string defaultAuditorList =
            "w32system;" +
            "w32processes;" +
            "w32services;" +
            "w32ports;" +
            "w32registry;" + 
            "w32tasks;" +
            "w32eventlogs;" +
            "w32files;" + 
            "issues";

        private static readonly string w32registryUsage =
            "Switches for 'w32registry' auditor:" + Environment.NewLine +

            "-rk:<keys>" + Environment.NewLine +
            "  ;-separated list of registry keys to audit" + Environment.NewLine +

            "-rs:[0|1]" + Environment.NewLine +
            "  1 to recurse subkeys, 0 not to." + Environment.NewLine;

        private static readonly string w32filesUsage =
            "Switches for 'w32files' auditor:" + Environment.NewLine +
            "-fp:<dir>" + Environment.NewLine +
            "  Remote base direcotry for file audit." + Environment.NewLine +

            "-fn:<pattern>" + Environment.NewLine +
            "  Pattern for file audit (such as *.doc)." + Environment.NewLine +

            "-fh:md5" + Environment.NewLine +
            "  Hashes all audited files using md5. (Use only with " + Environment.NewLine +
            "  -fp and/or -fn to avoid excessive run times.)" + Environment.NewLine +

            "-fr:[1|0]" + Environment.NewLine +
            "  1 to recurse folders, 0 not to." + Environment.NewLine +

            "-fa:[1|0]" + Environment.NewLine +
            "  1 to retrieve Alternate Data Streams when available," + Environment.NewLine +
            "  0 not to. (Works with NTFS volumes only.)" + Environment.NewLine +

            "-fs[:<streamname>|:*]" + Environment.NewLine +
            "  Retrieves stream data from the file.  Specifying a streamname" + Environment.NewLine +
            "  retrieves data for that Alternate Data Stream (if the volume is" + Environment.NewLine +
            "  NTFS).  Specifying * retireves the default and all alternates." + Environment.NewLine +

            "-fsmax:<bytes>" + Environment.NewLine +
            "  Use with -fs.  Streams over <bytes> in size are skipped." + Environment.NewLine +
            "  Default is 1M (" + (1024 * 1024).ToString() + " bytes)" + Environment.NewLine +

            "-fm:<regex>" + Environment.NewLine +
            "  A regular expression (in .NET/MS format) which the full" + Environment.NewLine +
            "  path and filename of a file must match in order to be" + Environment.NewLine +
            "  audited." + Environment.NewLine;

        /// <summary>
        /// Help text printed for -?; it includes the per-auditor switch texts above.
        /// </summary>
        private static readonly string usage =
            "Local Output Mode" + Environment.NewLine + Environment.NewLine +

            "Commands:" + Environment.NewLine +
            "-o[:basedir]" + Environment.NewLine +
            "  Output local audit files to specified base directory." + Environment.NewLine +
            "  (Default is \"./Audits\")" + Environment.NewLine + Environment.NewLine +
            
            "Switches for -o" + Environment.NewLine +
            "-l" + Environment.NewLine +
            "  List registered auditors and exit." + Environment.NewLine +

            "-f" + Environment.NewLine +
            "  Force creation of basedir" + Environment.NewLine +

            "-a:<auditors>" + Environment.NewLine +
            "  A ; separated list of auditors to run" + Environment.NewLine + 

            "-x:<auditors>" + Environment.NewLine +
            "  A ; separated list of auditors to exclude" + Environment.NewLine +
            
            "-e:<extension>" + Environment.NewLine +
            "  The extension for audit files (default is .xml.gz)" + Environment.NewLine +

            "-h:<hostname> " + Environment.NewLine +
            "  Replace this computer's name with <hostname> when auditing" + Environment.NewLine +
            "  (Use when the DNS information for this computer is bad.)" + Environment.NewLine + Environment.NewLine +

            w32filesUsage + Environment.NewLine +
            w32registryUsage + Environment.NewLine +

            "Examples:" + Environment.NewLine +
            "-o -b:H:\\audits -a:w32processes;w32ports -e:.xml" + Environment.NewLine + 
            "  Writes w32processes.xml and w32ports.xml to H:\\audits\\<hostname>\\<date>" + Environment.NewLine + Environment.NewLine +
            "-o -x:w32files" + Environment.NewLine +
            "  Writes all audits except w32files to .\\<hostname>\\<date>" + Environment.NewLine;

        /// <summary>
        /// Set by -mt. When false, auditors run one after another on the calling thread.
        /// </summary>
        private bool multithread = false;
        private string hostname;
        private string basedir;
        private string auditorsList;
        private string excludeList;
        private string auditFileEx;
        private string[] auditors;
        private DateTime startTime;
        private string hostPath;
        private string auditPath;

        /// <summary>
        /// Shared by every auditor run and filled once in Start, before any auditor starts.
        /// </summary>
        private NameValueCollection parameters = new NameValueCollection();

        #endregion
        #region Properties

        public AuditorManager AuditorManager
        {
            get { return auditorManager; }
            set { auditorManager = value; }
        }
        #endregion

        public CommandLineAuditController()
        {
        }
        #region Methods

        public void Usage(Foundation.Arguments arguments)
        {
            Console.WriteLine(usage);
        }

        private void AuditProc(object state)
        {
            // state is the auditor queued or passed by Audit; a null or non-auditor state makes
            // the next line throw.
            Framework.IAuditor auditor = state as Framework.IAuditor;

            string activityContext = 
                String.Format("Auditing {0} ({1})", 
                auditor.AuditorInfo.Description, auditor.AuditorInfo.AuditorName);

            using (Foundation.Activity activity = new Foundation.Activity(activityContext))
            {
                activity.Start();

                // The file name is AuditorName plus the extension: w32ports with the default
                // .xml.gz gives w32ports.xml.gz in auditPath. The stream is disposed before the
                // done message is printed.
                using (Stream output = 
                           Foundation.Compression.OpenWrite(
                                   Path.Combine(auditPath, 
                                               auditor.AuditorInfo.AuditorName + auditFileEx)))
                {
                    auditor.Audit(output, this.parameters);
                }
            }

            Console.WriteLine("{0} done.", auditor.AuditorInfo.AuditorName);
            // The decrement comes before Set, so the waiting loop in Audit sees the updated count
            // when it wakes.
            Interlocked.Decrement(ref remainingAuditors);
            auditorDone.Set();
        }

        public void Audit()
        {
            if (multithread)
            {
                threadPool = new Foundation.LongRunningThreadPool();
                // Foreground workers keep the process alive until they finish, even if the main
                // thread exits.
                threadPool.WorkerThreadsAreBackground = false;
            }

            foreach (string an in auditors)
            {
                // Tests whether the name occurs anywhere in the raw -x text, so no splitting on ;
                // is needed. An empty name, such as one from a trailing ;, is always skipped,
                // because IndexOf of an empty string returns 0.
                if (excludeList.IndexOf(an) >= 0)
                {
                    log.InfoFormat("Skipping {0}", an);
                    continue;
                }

                // Names not in the manager's registry give null and are logged and skipped.
                Framework.IAuditor auditor = (Framework.IAuditor)
                   auditorManager.Auditors[an];

                if (auditor == null)
                {
                    log.InfoFormat("Unknown auditor {0}", an);
                    continue;
                }

                if (multithread)
                {
                    log.InfoFormat("Starting {0} thread", auditor.AuditorInfo.AuditorName);
                    // Incremented before queueing, so a fast worker cannot bring the counter below
                    // the number of auditors still outstanding.
                    Interlocked.Increment(ref remainingAuditors);
                    threadPool.QueueUserWorkItem
                        (new WaitCallback(AuditProc), auditor);
                }
                else
                {
                    // Inline runs also decrement the counter and set the event, but both are read
                    // only in threaded mode.
                    AuditProc(auditor);
                }
            }

            if (multithread)
            {
                int active = 0;
                int pending = 0;
                // WaitOne with no timeout blocks until some worker signals. Each wake re-reads the
                // pool's active and pending counts under their SyncRoot locks.
                while (auditorDone.WaitOne())
                {
                    lock (threadPool.ActiveWorkItems.SyncRoot)
                    {
                        active = threadPool.ActiveWorkItems.Count;
                        log.InfoFormat("Active ({0}): {1}", active, Foundation.CollectionUtils.Join(threadPool.ActiveWorkItems, ", "));
                    }
                    lock (threadPool.WorkItems.SyncRoot)
                    {
                        pending = threadPool.WorkItems.Count;
                        log.InfoFormat("Pending ({0}): {1}", pending, Foundation.CollectionUtils.Join(threadPool.WorkItems, ", "));
                    }

                    // Stops when the pool has no active or pending items, or when every queued
                    // auditor has finished. For example, three queued auditors bring the counter
                    // from 3 to 2, 1 and 0, and the wake after the last one exits.
                    if ((active < 1 && pending < 1) || Thread.VolatileRead(ref remainingAuditors) <= 0)
                    {
                        break;
                    }
                }

                Console.WriteLine("All threads are done.");
                threadPool.Dispose();
            }
        }

        public bool Start(Foundation.Arguments arguments)
        {
            if (arguments["?"] != null)
            {
                this.Usage(arguments);
                return false;
            }

            // -l prints every registered auditor, including private ones and favicon, then the
            // default list, and skips auditing.
            if (arguments["l"] != null)
            {
                Console.WriteLine("All registered auditors:");
                foreach (Framework.IAuditor auditor in auditorManager.Auditors.Values)
                    Console.WriteLine("\t{0}", auditor.AuditorInfo.AuditorName);

                Console.WriteLine("Default auditors:");

                foreach (string defaultauditor in defaultAuditorList.Split(';'))
                    Console.WriteLine("\t{0}", defaultauditor);

                return false;
            }
            
            multithread = arguments["mt"] != null;
            hostname = arguments["h"];
            if (hostname == null)
            {
                hostname = System.Net.Dns.GetHostName();
            }
            // An o value equal to the empty string keeps this default; any other value replaces
            // it.
            basedir = @".\Audits\";
            if( arguments["o"] != String.Empty )
            {
                basedir = arguments["o"];
            }
            
            auditorsList = defaultAuditorList;
            if (arguments["a"] != null)
            {
                // w32system is always placed first, so -a:w32ports becomes w32system;w32ports.
                auditorsList = "w32system" + ";" + arguments["a"];
            }

            // Specify Auditors to Exclude
            excludeList = "";
            if (arguments["x"] != null)
            {
                excludeList = arguments["x"];
            }

            auditFileEx = ".xml.gz";
            if (arguments["e"] != null)
            {
                auditFileEx = arguments["e"];
            }

            // Probes write access by making a GUID-named directory under basedir, creating and
            // deleting a test file in it, then removing the directory. An unwritable or
            // uncreatable target thus returns false here instead of failing during auditing.
            try
            {
                Directory.CreateDirectory(basedir);

                Guid newguid = Guid.NewGuid();
                string rovol = System.IO.Path.Combine(basedir, newguid.ToString().Trim('{','}'));
                Directory.CreateDirectory(rovol);
                newguid = Guid.NewGuid();
                string rovol_file = System.IO.Path.Combine(rovol, newguid.ToString().Trim('{','}') + ".writetest");
                    File.CreateText(rovol_file).Close();
                    File.Delete(rovol_file);
                Directory.Delete(rovol, true);
            }
            catch(System.UnauthorizedAccessException)
            {
                log.InfoFormat("Access denied to directory:\n\t{0}", basedir);

                return false;
            }
            catch(System.IO.DirectoryNotFoundException)
            {
                log.InfoFormat("Cannot find or create directory:\n\t{0}", basedir);

                return false;
            }
            catch(Exception e)
            {
                log.Debug(basedir,e);
                log.InfoFormat("Error writing to {0}:\n\t{1}", basedir, e.Message);

                return false;
            }

            // Split keeps empty entries, and Audit then skips them through the exclusion test.
            auditors = auditorsList.Split(';');

            startTime = DateTime.UtcNow;
            // The output layout is basedir\hostname\timestamp, where the timestamp is the UTC
            // start time in GlobalTime.TimeStampFormat and -h replaces the hostname part.
            hostPath = Path.Combine(basedir, hostname);
            Directory.CreateDirectory(hostPath);
            auditPath = Path.Combine(
                hostPath,
                startTime.ToString(Framework.GlobalTime.TimeStampFormat));
            Directory.CreateDirectory(auditPath);

            log.InfoFormat("Writing to {0}", auditPath);

            // Maps the file and registry switches to the parameter names the auditors read; a
            // switch that is not given stores null under its key.
            parameters["path"] = arguments["fp"];
            parameters["pattern"] = arguments["fn"];
            parameters["hash"] = arguments["fh"];
            parameters["recurse"] = arguments["fr"];
            parameters["ads"] = arguments["fa"];
            parameters["stream"] = arguments["fs"];
            parameters["streammax"] = arguments["fsmax"];
            parameters["match"] = arguments["fm"];
            parameters["keys"] = arguments["rk"];
            parameters["subkeys"] = arguments["rs"];

            // Major Call
            using (Foundation.Activity activity = new Foundation.Activity("Auditing"))
            {
                // Elapsed covers the whole Audit call, including the wait for all threads in -mt
                // mode.
                activity.Start();
                this.Audit();
                Console.WriteLine("Audit took {0} seconds", activity.Elapsed.TotalSeconds);
            }

            // true means auditing ran; the earlier false returns cover help, listing and an
            // unusable base directory.
            return true;
        }
        #endregion
    }

}
