/*
 * Walks directories under one given path, or under every logical drive, and writes one FileItem
 * per directory and per matching file into the XML output. Items can carry a hash, NTFS alternate
 * data stream names and stream contents. Audit calls ParseParameters, which copies the options
 * into fields, and then WriteData runs each path through WritePathResults, RecurseDirectory and
 * WriteFile. These methods share instance state: currentVolumeInfo is set per path and consumed by
 * the first item written, and isCurrentVolumeNtfs then decides ADS reading for the files after it.
 * FileAgent, a stateful subclass, queues parameter sets across calls and replays them into one
 * FileList element.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;
using System.Xml;

using log4net;
using MibeNo.Foundation;
using MibeNo.Framework;
using System.Text.RegularExpressions;

namespace MibeNo.Auditing
{
    /// <summary>
    /// Contains the functionality to handle files requested and to provide their
    /// metadata and contents to users.
    /// </summary>
    public class FilesAuditor : AuditorBase
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Roots to walk. ParseParameters resets this on every call to all logical drives, or to
        /// the single "path" value.
        /// </summary>
        private string[] paths;
        /// <summary>
        /// May hold several patterns separated by '|', which RecurseDirectory splits. It is only
        /// overwritten when "pattern" is given, so a value from an earlier call persists.
        /// </summary>
        private string pattern = "*.*";
        /// <summary>
        /// When null, MatchFile lets every file through.
        /// </summary>
        private string regexMatch = null;
        /// <summary>
        /// 1048576 bytes is 1 MiB. A selected stream longer than this is skipped and reported, not
        /// loaded. The value only changes when "maxstream" is supplied.
        /// </summary>
        private long maxStreamBytes = 1048576;
        private bool recurse = true;
        /// <summary>
        /// Algorithm name handed to HashUtils.Hash; null disables hashing.
        /// </summary>
        private string hash = null;
        /// <summary>
        /// Set per path in WritePathResults and cleared by the first FileItem that takes it, so
        /// only that item carries VolumeInfo.
        /// </summary>
        private VolumeInfo currentVolumeInfo = null;
        private Xml xml;
        /// <summary>
        /// Recomputed only when a VolumeInfo is consumed, so it keeps its last value until the next
        /// path's info arrives.
        /// </summary>
        private bool isCurrentVolumeNtfs = false;
        private bool ads = false;
        /// <summary>
        /// ParseParameters does not change this or skipRemote, so removable drives are walked and
        /// remote drives are skipped.
        /// </summary>
        private bool skipRemovable = false;
        private bool skipRemote = true;
        /// <summary>
        /// When true, WritePathResults expands %VAR% references and makes the path absolute.
        /// Passing "env=0" turns this off.
        /// </summary>
        private bool expandEnv = true;
        /// <summary>
        /// Null loads no stream data. "*" selects every stream, and any other value selects the
        /// streams whose text contains it.
        /// </summary>
        private string stream = null;

        public FilesAuditor() : base()
        {
            // Lists the stream subtypes as well so the entries in FileItem.Streams can be
            // serialized.
            this.xml = new Xml(typeof(FileItem), typeof(StreamItem), typeof(FileStreamItem), typeof(AlternateDataStreamItem));
        }

        /// <summary>
        /// Gets or sets the paths to search.
        /// </summary>
        public string[] Paths
        {
            get { return this.paths; }
            set { this.paths = value; }
        }

        /// <summary>
        /// Gets or sets the file pattern.
        /// </summary>
        public string Pattern
        {
            get { return this.pattern; }
            set { this.pattern = value; }
        }

        /// <summary>
        /// Gets or sets the expression a file's path must match.
        /// </summary>
        public string RegexMatch
        {
            get { return this.regexMatch; }
            set { this.regexMatch = value; }
        }

        /// <summary>
        /// Gets or sets whether to recurse from the base path.
        /// </summary>
        public bool Recurse
        {
            get { return this.recurse; }
            set { this.recurse = value; }
        }

        ///<summary>
        ///object representing the parameters collection value.
        ///</summary>
        public override AuditorInfo AuditorInfo
        {
            get
            {
                // A new instance is built on each get. The empty parameter array passed here is
                // replaced at 345.
                var ai =
                    new AuditorInfo(
                        "w32files",
                        GetType().AssemblyQualifiedName,
                        ContentType,
                          "FileList",
                          true,
                        new AuditorParameterInfo[] { });
                var pathInfo = new AuditorParameterInfo();
                pathInfo.Name = "path";
                pathInfo.Description = "Single path to search.";
                pathInfo.Type = "string";

                var patternInfo = new AuditorParameterInfo();
                patternInfo.Name = "pattern";
                patternInfo.Description = "The pattern to find (Example: '*.txt')";
                patternInfo.Type = "string";

                var hashInfo = new AuditorParameterInfo();
                hashInfo.Name = "hash";
                hashInfo.Description = "Performs the specified hash on the files returned.  This operation is time-consuming and should not be used without a path and pattern.  The available hashes are 'md5' and 'sha1'.";
                hashInfo.Type = "string";

                var recurseInfo = new AuditorParameterInfo();
                recurseInfo.Name = "recurse";
                recurseInfo.Description = "1 to recurse from the base path";
                recurseInfo.Type = "bool";

                var adsInfo = new AuditorParameterInfo();
                adsInfo.Name = "ads";
                adsInfo.Description = "Default is 0.  1 to include count and names of Alternate Data Stream on an NTFS volume.  This operation is time-consuming and should not be used without a path and pattern.  See 'stream' parameter to retrieve stream data.";
                adsInfo.Type = "bool";

                var streamInfo = new AuditorParameterInfo();
                streamInfo.Name = "stream";
                streamInfo.Description = "Data streams to include in their entirety: the default file contents ('stream'), All('stream=*'), or a specific named stream (Example: 'stream=$DATA').  Streams other than default are only available on NTFS volumes.  This operation is time-consuming and should not be used without a path and pattern.";
                streamInfo.Type = "string";

                var streamLimitInfo = new AuditorParameterInfo();
                streamLimitInfo.Name = "maxstream";
                streamLimitInfo.Description = "Used with 'stream' parameter.  Sets the maximum size in bytes to retrieve for any given stream.";
                streamLimitInfo.Type = "long";

                // ParseParameters also reads "env" and "match", which are not listed here.
                ai.Parameters = new AuditorParameterInfo[]
                    {
                        pathInfo,
                        patternInfo,
                        hashInfo,
                        recurseInfo,
                        adsInfo,
                        streamInfo,
                        streamLimitInfo
                    };
                return ai;
            }
        }// AuditorInfo

        /// <summary>
        /// Parses the parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        protected virtual void ParseParameters(NameValueCollection parameters)
        {
            // Reset on every call so a path from an earlier audit is not walked again when "path"
            // is absent.
            this.paths = System.Environment.GetLogicalDrives();

            if (parameters["path"] != null)
            {
                string path = parameters["path"];
                this.paths = new string[] { path };
                log.InfoFormat("File Path: '{0}'", path);
            }

            if (parameters["pattern"] != null)
            {
                this.pattern = parameters["pattern"];
                log.InfoFormat("File Pattern: '{0}'", this.pattern);
            }

            // Any value other than "0", or no value at all, turns recursion on. For example,
            // "recurse=false" still recurses.
            this.recurse = !(parameters["recurse"] == "0");
            this.hash = parameters["hash"];
            // Only the exact string "1" enables ADS listing.
            this.ads = parameters["ads"] == "1";
            this.stream = parameters["stream"];
            if (parameters["maxstream"] != null)
            {
                // long.Parse throws on non-numeric or out-of-range text. In Audit this happens
                // before any XML is written.
                this.maxStreamBytes = long.Parse(parameters["maxstream"]);
            }
            if (parameters["env"] != null)
            {
                this.expandEnv = !(parameters["env"] == "0");
            }
            this.regexMatch = parameters["match"];
        }

        /// <summary>
        /// Audits the specified context.
        /// </summary>
        /// <param name="output">The output.</param>
        /// <param name="parameters">The parameters.</param>
        public override void Audit(Stream output, NameValueCollection parameters)
        {
            // Must run first, because WriteData and everything below it read the fields set here.
            this.ParseParameters(parameters);
            var writer = this.GetXmlWriter(output);
            this.WriteData(writer);
            writer.Flush();
        }

        /// <summary>
        /// Expands the environment vars.
        /// </summary>
        /// <param name="value">The value.</param>
        public static string ExpandEnvironmentVars(string value)
        {
            // looks for %FOO_BAR%
            return System.Environment.ExpandEnvironmentVariables(value);
        }

        /// <summary>
        /// Writes the path results.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="path">The path.</param>
        protected virtual void WritePathResults(XmlWriter writer, string path)
        {
            
            if (this.expandEnv)
            {
                path = ExpandEnvironmentVars(path);
                // GetFullPath resolves a relative result against the process's current directory.
                path = Path.GetFullPath(path);
            }
            try
            {
                // Looked up for the path's root before any skip check. WriteFile attaches it to
                // the first item written.
                this.currentVolumeInfo = DiskUtils.GetVolumeInfo(Path.GetPathRoot(path));
                // skipRemovable is false in the shown code, so this branch never throws here, but
                // IsRemovableDrive is still called.
                if (DiskUtils.IsRemovableDrive(path) && this.skipRemovable)
                {
                    throw new ApplicationException("Skipping removable drive: " + path);
                }
                if (DiskUtils.IsRemote(path) && this.skipRemote)
                {
                    // ApplicationException is used to leave the method. It is caught at 459,
                    // reported as an issue, and nothing is written for the path.
                    throw new ApplicationException("Skipping remote drive: " + path);
                }
                else
                {
                    try
                    {
                        var dir = new DirectoryInfo(path);
                        // An IOException anywhere in the walk surfaces here and ends this path
                        // only. The remaining paths in WriteData still run.
                        this.RecurseDirectory(dir, this.pattern, writer);
                    }
                    catch (IOException io)
                    {
                        FilesAuditor.log.Warn(path, io);
                        this.OnAuditIssue(path, io);
                        return;
                    }
                }
            }
            catch (ApplicationException ax)
            {
                log.Info(ax.Message);
                this.OnAuditIssue(path, ax);
            }
            catch (FileNotFoundException nfe)
            {
                log.Info(nfe.Message);
                this.OnAuditIssue(path, nfe);
            }
            catch (Exception e)
            {
                log.Warn(path, e);
                this.OnAuditIssue(path, e);
            }
        }

        /// <summary>
        /// Writes the data.
        /// </summary>
        /// <param name="writer">The used to write.</param>
        protected virtual void WriteData(XmlWriter writer)
        {
            try
            {
                this.StartContainer(writer);
                foreach (string path in this.paths)
                {
                    // WritePathResults catches its own failures, so one bad root does not stop the
                    // ones after it.
                    this.WritePathResults(writer, path);
                }
            }
            catch (Exception e)
            {
                OnAuditIssue(e);
                log.Warn(this.GetType().Name, e);
            }
            finally
            {
                this.EndContainer(writer);
            }
        }

        /// <summary>
        /// Writes the directory.
        /// </summary>
        /// <param name="di">The di.</param>
        /// <param name="writer">The used to write.</param>
        protected virtual void WriteDirectory(DirectoryInfo di, XmlWriter writer)
        {
            try
            {
                // Directories go through WriteFile with size -1, which sets them apart from files
                // in the output.
                this.WriteFile(di.FullName, di.CreationTime, di.LastWriteTime, di.LastAccessTime, -1, writer);
            }
            catch (FileNotFoundException fnfe)
            {
                // FileNotFoundException derives from IOException, so it is caught here as
                // non-fatal before the rethrowing IOException handler.
                log.Warn(di.FullName, fnfe);
                OnAuditIssue(di.FullName, fnfe);
            }
            catch (IOException io)
            {
                log.Error(di.FullName, io);
                // Rethrown to RecurseDirectory, which rethrows IOException again up to
                // WritePathResults.
                throw;
            }
            catch (Exception e)
            {
                log.Warn(di.FullName, e);
                OnAuditIssue(di.FullName, e);
            }
        }

        /// <summary>
        /// Matches the file.
        /// </summary>
        /// <param name="fi">The fi.</param>
        protected virtual bool MatchFile(FileInfo fi)
        {
            if (this.regexMatch == null)
            {
                return true;
            }

            // Tested against the full path, not just the file name, case-insensitively. For
            // example, the pattern "\.log$" keeps C:\x\a.LOG. An invalid pattern throws, and
            // RecurseDirectory's general handler reports it.
            bool isMatch =
                Regex.IsMatch(fi.FullName, this.regexMatch,
                    RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

            return isMatch;
        }

        /// <summary>
        /// Recurses the directory.
        /// </summary>
        /// <param name="pathDir">The path dir.</param>
        /// <param name="pattern">The pattern.</param>
        /// <param name="writer">The used to write.</param>
        protected virtual void RecurseDirectory(DirectoryInfo pathDir, string pattern, XmlWriter writer)
        {
            if (pathDir == null) return;

            try
            {
                if (!pathDir.Exists)
                {
                    // A missing root or subdirectory produces an issue and no item.
                    OnAuditIssue(pathDir, "Path not found: " + pathDir.FullName);
                    return;
                }
                else
                {
                    // The directory is written before its files and is not filtered by pattern or
                    // regex, so every visited directory appears.
                    this.WriteDirectory(pathDir, writer);
                    var files = new ArrayList();
                    string[] patternSplit = new [] { pattern };
                    if (pattern.IndexOf("|") > -1)
                    {
                        // "*.txt|*.log" becomes two GetFiles calls whose results are concatenated.
                        // A file that matches two parts, as with "*.*|*.txt", is listed twice.
                        patternSplit = pattern.Split('|');
                    }
                    foreach (string splitPattern in patternSplit)
                    {
                        files.AddRange(pathDir.GetFiles(splitPattern));
                    }
                    foreach (FileInfo fi in files)
                    {
                        if (this.MatchFile(fi))
                        {
                            this.WriteFile(fi.FullName, fi.CreationTime, fi.LastWriteTime, fi.LastAccessTime, fi.Length, writer);
                        }
                    }

                    // Subdirectories are listed even when recurse is false; the loop then writes
                    // nothing for them. Each level reuses the same combined pattern string.
                    foreach (DirectoryInfo di in pathDir.GetDirectories())
                    {
                        if (this.recurse)
                        {
                            this.RecurseDirectory(di, pattern, writer);
                        }
                    }
                }
            }
            catch (FileNotFoundException fnfe)
            {
                log.Warn(pathDir.FullName, fnfe);
                OnAuditIssue(pathDir.FullName, fnfe);
            }
            catch (IOException io)
            {
                log.Error(pathDir.FullName, io);
                throw;
            }
            catch (Exception e)
            {
                FilesAuditor.log.Warn(pathDir.FullName, e);
                OnAuditIssue(pathDir.FullName, e);
            }
        }

        /// <summary>
        /// Writes the file.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="modified">The modified.</param>
        /// <param name="writer">The used to write.</param>
        protected virtual void WriteFile(string path,
            DateTime created, DateTime modified, DateTime accessed,
            long size, XmlWriter writer)
        {
            var item = new FileItem();

            // Only the first item after WritePathResults finds this set, which is normally the
            // root directory written by WriteDirectory. Clearing it keeps later items from
            // repeating the volume data.
            if (this.currentVolumeInfo != null)
            {
                this.isCurrentVolumeNtfs = this.currentVolumeInfo.FileSystemName == "NTFS";
                item.VolumeInfo = this.currentVolumeInfo;
                this.currentVolumeInfo = null;
            }

            item.Path = path;
            item.Created = GlobalTime.GetGlobalTimeString(created);
            item.Modified = GlobalTime.GetGlobalTimeString(modified);
            item.Accessed = GlobalTime.GetGlobalTimeString(accessed);
            item.SizeInBytes = size;

            // File.Exists is false for directories, so directories never get a hash or ADS
            // entries.
            if (this.hash != null && File.Exists(path))
            {
                using (new ActivityTimer(this.hash + " Hash " + path, log, true))
                {
                    var hi = HashUtils.Hash(path, this.hash);
                    // A null result is reported, and the item is still written with HashInfo left
                    // null.
                    if (hi == null)
                    {
                        this.OnAuditIssue(item, "Hash failed: " + this.hash);
                    }
                    item.HashInfo = hi;
                }
            }

            var streams = new ArrayList();

            if (this.isCurrentVolumeNtfs && this.ads && File.Exists(path))
            {
                using (new ActivityTimer("Reading ADS metadata for " + path, FilesAuditor.log, true))
                {
                    // Each named stream becomes an AlternateDataStreamItem holding its name and
                    // length, without data.
                    NTFS.StreamInfo[] ntfsStreams = NTFS.ReadStreams(path);
                    if (ntfsStreams != null && ntfsStreams.Length > 0)
                    {
                        foreach (var ntfsStream in ntfsStreams)
                        {
                            var ntfsItem = new AlternateDataStreamItem();
                            ntfsItem.Path = ntfsStream.StreamName;
                            ntfsItem.ShortStreamName = ntfsStream.ShortStreamName;
                            ntfsItem.Length = ntfsStream.Length;
                            streams.Add(ntfsItem);
                        }
                    }
                }
            }

            if (this.stream != null)
            {
              // Added after any ADS entries whenever a stream selector is set. It stands for the
              // default contents, and its length is taken from the item's size.
              var streamItem = new FileStreamItem();
              streamItem.Path = item.Path;
              streamItem.Length = item.SizeInBytes;
              streams.Add(streamItem);

                foreach (StreamItem streamToFill in streams)
                {
                    // An empty selector matches every stream, because IndexOf of an empty string
                    // returns 0.
                    if (this.stream == "*" || (streamToFill.ToString().IndexOf(this.stream)) >= 0)
                    {
                        if (!streamToFill.CanLoadData)
                        {
                            this.OnAuditIssue(item, string.Format("Stream marked as non-loadable: {0}", streamToFill), streamToFill.GetType());
                        }
                        else if (streamToFill.Length > this.maxStreamBytes)
                        {
                            // For example, with the default limit of 1048576, a 2000000-byte
                            // stream is skipped and reported, and the item is still written
                            // without that data.
                            this.OnAuditIssue(item, string.Format("Skipped stream with size {0} (exceeds maximum of {1})", streamToFill.Length, this.maxStreamBytes), streamToFill.ToString());
                        }
                        else
                        {
                            using (new ActivityTimer("Loading " + streamToFill, FilesAuditor.log, true))
                            {
                                // Fills the stream item in place so that serialization at 703
                                // includes the data.
                                streamToFill.LoadData();
                            }
                        }
                    }
                }
            }

            // Streams is left unset when no ADS or default stream entry was gathered.
            if (streams.Count > 0)
            {
                item.Streams = (StreamItem[])streams.ToArray(typeof(StreamItem));
            }

            this.xml.Serialize(writer, item);
        }
   }  //   class FilesAuditor

    /// <summary>
    /// Contains the functionality to handle files requested and to provide their
    /// metadata and contents to users.
    /// </summary>
    public class FileAgent : FilesAuditor
    {
        #region Log item
        ///<summary>log4net log</summary>
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        /// <summary>
        /// Maps a queue name to an ArrayList of parameter collections. Entries persist across Audit
        /// calls on the same instance.
        /// </summary>
        private IDictionary paramQueues = new Hashtable();
        /// <summary>
        /// The empty string names the default queue until a "queue" parameter selects another one.
        /// </summary>
        private string currentQueue = string.Empty;

        /// <summary>
        /// Gets the auditor info.
        /// </summary>
        public override AuditorInfo AuditorInfo
        {
            get
            {
                AuditorInfo baseInfo = base.AuditorInfo;
                // Marks the auditor as keeping state between calls, which the queues rely on.
                baseInfo.Stateless = false;
                baseInfo.AuditorName = "w32fileagent";
                return baseInfo;
            }
        }

        /// <summary>
        /// Adds to, clears or runs the current queue.
        /// </summary>
        /// <param name="output">The output.</param>
        /// <param name="parameters">The parameters.</param>
        public override void Audit(Stream output, NameValueCollection parameters)
        {
            if (parameters["queue"] != null)
            {
                // The chosen queue stays current for later calls that omit "queue".
                currentQueue = parameters["queue"];
            }
            string cmd = parameters["cmd"];

            if ( cmd == null )
                throw new ApplicationException("The 'cmd' argument is required");
				
            // Commands are matched case-insensitively. An unknown command returns and writes
            // nothing.
            switch (cmd.ToLower())
            {
                case "add":
                    log.DebugFormat("Adding to queue \"{0}\"", currentQueue);
                    if (!this.paramQueues.Contains(currentQueue))
                    {
                        // The list is created on the first "add" to a queue name.
                        this.paramQueues.Add(currentQueue, new ArrayList());

                    }
                    ((ArrayList)this.paramQueues[currentQueue]).Add(parameters);
                    // The whole collection is stored, including the "cmd" and "queue" keys, and is
                    // parsed only when the queue is run.
                    return;
                case "clear":
                    log.DebugFormat("Clearing queue \"{0}\"", currentQueue);
                    // Removing a queue that does not exist is a no-op for Hashtable.
                    this.paramQueues.Remove(currentQueue);
                    return;
                case "run":
                    log.DebugFormat("Downloading queue \"{0}\"", currentQueue);
                    break;
                default:
                    return;
            }

            // base.Audit first parses the "run" call's own parameters and then calls the
            // overridden WriteData, which parses each queued set in turn.
            base.Audit(output, parameters);
        }

        protected override void WriteData(XmlWriter writer)
        {
            try
            {
                // Writes the element directly instead of calling StartContainer.
                writer.WriteStartElement("FileList");
                // If nothing was added to this queue, paramList is null. The foreach then throws,
                // the exception is caught at 793, and the result is an empty FileList.
                var paramList = (ArrayList)this.paramQueues[currentQueue];
                foreach (NameValueCollection queueParameters in paramList)
                {
                    // Fields that a set does not supply, such as pattern, maxstream and env, keep
                    // the values from the run call or from the set before.
                    base.ParseParameters(queueParameters);
                    foreach (string path in this.Paths)
                    {
                        this.WritePathResults(writer, path);
                    }
                }
            }
            catch (Exception e)
            {
                OnAuditIssue(e);
                FileAgent.log.Warn(this.GetType().Name, e);
            }
            finally
            {
                // In finally, so the FileList element is closed even after a failure.
                writer.WriteEndElement();
            }
        }
    }  //   class FileAgent
}  //   namespace
