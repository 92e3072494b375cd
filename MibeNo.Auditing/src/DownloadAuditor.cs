using System;
using System.IO;
using System.Collections.Specialized;
using System.Reflection;

using log4net;

using MibeNo.Foundation;
using MibeNo.Framework;

namespace MibeNo.Auditing
{
    /// <summary>
    /// DownloadAuditor
    /// </summary>
    public class DownloadAuditor : AuditorBase
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Gets the type of the content.
        /// </summary>
        /// <value>The type of the content.</value>
        public override string ContentType => "x-application/octet-stream";
        /// <summary>
        /// Gets the auditor info.
        /// </summary>
        /// <value>The auditor info.</value>
        public override AuditorInfo AuditorInfo =>
                    new AuditorInfo("download", GetType().AssemblyQualifiedName, ContentType, null, true,
                        new AuditorParameterInfo[] { });

        /// <summary>
        /// Gets the response.
        /// </summary>
        /// <param name="resource">The resource.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public override string GetResponse(string resource, NameValueCollection parameters)
        {
            // GetResponse and Audit both take the file location from the "path" parameter.
            var path = parameters["path"];
            
            if (path == null)
                return Http.HttpNotFoundResponse;

            // File.Exists also returns false when access is denied or the path is malformed, so
            // those cases are reported as not found too.
            bool exists = File.Exists(path);
            
            if (!exists)
                return Http.HttpNotFoundResponse;

            return Http.HttpOkResponse;
        }
        /// <summary>
        /// Audits the specified output.
        /// </summary>
        /// <param name="output">The used to write.</param>
        /// <param name="parameters">The parameters.</param>
        public override void Audit(Stream output, NameValueCollection parameters)
        {
            var path = parameters["path"];
            try
            {
                // Opening with FileShare.Read allows other readers but fails while another process
                // holds the file open for writing.
                using (var fs = new FileStream(
                    path, 
                    FileMode.Open, 
                    FileAccess.Read, 
                    FileShare.Read))
                {
                    StreamUtils.CopyStream(fs, output);
                }
            }
            catch (System.IO.IOException io)
            {
                // A file removed after GetResponse checked it raises FileNotFoundException, which
                // is an IOException, so it ends the audit here.
                log.Error(path, io);
                // fatal
                throw;
            }
            catch (Exception ex)
            {
                // catch and continue...
                log.Warn(path, ex);
                // Other failures, such as a null path or denied access, are logged and reported
                // but not rethrown.
                OnAuditIssue(path, ex);
            }
        }
    }
}
