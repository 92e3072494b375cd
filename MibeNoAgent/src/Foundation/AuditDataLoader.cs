/*
 * Reads auditor XML data files into DataTables. At construction it creates one loader object for
 * each auditor definition of the platform, keyed by auditor name. Load chooses the loader from the
 * data file's name, clears the table's columns and has the loader build the schema. It then
 * streams the file through Compression, and passes the stream's progress events to this object's
 * Progress subscribers.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;
using MibeNo.Foundation;
using MibeNo.Framework;
using log4net;

namespace MibeNo.Foundation {
	public class AuditDataLoader : IDataLoader, IProgressSource {
		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Maps auditor name to the object TypeLoader creates from that definition's LoaderType.
		/// </summary>
		private IDictionary loaders = new Hashtable();

		public IDictionary Loaders {
			get { return loaders; }
		}

		public AuditDataLoader(PlatformDefinition platform) {
			LoadLoaders(platform);
		}

		private void LoadLoaders(PlatformDefinition platform) {
			foreach (AuditorDefinition ad in platform.AuditorDefinitions.Values) {
				object loader = TypeLoader.GetInstance(ad.LoaderType, Console.Error, true);
				loaders[ad.AuditorName] = loader;
			}
		}

		public string Load(DataTable table, String path) {
			if (!File.Exists(path)) {
				throw new ApplicationException(path + " does not exist");
			}

			// PathUtils derives this key from the file name, and it must equal a registered
			// AuditorName.
			String ns = PathUtils.GetFilenameWithoutCompleteExtension(path);

			// Because of the as-cast, a registered object that is not an IXmlDataLoader is treated
			// as missing.
			IXmlDataLoader loader = loaders[ns] as IXmlDataLoader;
			if (loader == null) {
				throw new ApplicationException("No loader is registered for type " + ns);
			}
			// Columns from an earlier load are cleared so the new schema does not mix with them.
			table.Columns.Clear();
			loader.CreateSchema(table);
			using (new ActivityTimer("Reading " + path, log)) {
				IProgressSource source = null;
				using (Stream stream = Compression.OpenRead(path, out source)) {
					// Compression may return no progress source; progress is forwarded only when
					// it does.
					if (source != null) {
						source.Progress += new EventHandler(input_Progress);
					}
					XmlTextReader r = new XmlTextReader(stream);
					// With a null XmlResolver, the reader does not resolve external resources
					// referenced by the document.
					r.XmlResolver = null;
					loader.Load(table, r);
				}
			}
			return ns;
		}

		private void auditorDataLoader_Progress(object sender, EventArgs e) {
			if (Progress != null) {
				Progress(sender, e);
			}
		}

		#region IProgressSource Members

		public event EventHandler Progress;

		#endregion

		private void input_Progress(object sender, EventArgs e) {
			if (Progress != null) {
				Progress(sender, e);
			}
		}
	}
}
