using System;
using System.Diagnostics;
using System.IO;

namespace MibeNo.Foundation
{
	/// <summary>
	/// Used to track which assemblies are used by our server.
	/// </summary>
	public class ModuleTracker : DisposableBase
	{
		/// <summary>
		/// When module monitoring was started.
		/// </summary>
		DateTime moduleMonitorStarted		= DateTime.MaxValue;
		/// <summary>
		/// Keys are module file paths; values are seconds since this tracker was constructed when
		/// the path was first seen.
		/// </summary>
		private XmlSerializableDictionary timeline	= new XmlSerializableDictionary();
		private string timelinePath			= "timeline.xml";
		private TimeSpan moduleEnumRate		= TimeSpan.FromSeconds(1);
		private System.ComponentModel.BackgroundWorker moduleWatcher = new System.ComponentModel.BackgroundWorker();

        void EnumLoadedModules(Process p)
        {
            // Refresh discards the cached module list so modules loaded since the last pass are
            // seen.
            p.Refresh();
			TimeSpan monitoredTime;
			
			foreach(ProcessModule module in p.Modules)
            {
                string fileName = module.FileName;
				// If we don't have the assembly loaded already then add it.
				if ( !timeline.ContainsKey(fileName))
				{
					// For example, a module first seen 2.5 seconds after construction is stored as
					// 2.5.
					monitoredTime = (DateTime.UtcNow - moduleMonitorStarted);
					timeline.Add(fileName, monitoredTime.TotalSeconds);
				}
            }
        }

		/// <summary>
		/// Instantiates a new <see cref="ModuleTracker"/> class.
		/// </summary>
		/// <param name="path">Specifies the path to track from.</param>
		public ModuleTracker(string path)
		{
			// Set before Load and Start; the MaxValue default would make every offset hugely
			// negative.
			this.moduleMonitorStarted = DateTime.UtcNow;

			// Set our save file...
			this.timelinePath = path;

			// Open if we already have a save file, else create one...
			this.Load();

			// Now begin monitoring from here on...

			moduleWatcher.WorkerSupportsCancellation = true;
			moduleWatcher.DoWork += new System.ComponentModel.DoWorkEventHandler(moduleWatcher_DoWork);
			this.Start();
		}

		private void moduleWatcher_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
            Process p = Process.GetCurrentProcess();
			while (!moduleWatcher.CancellationPending)
            {
                EnumLoadedModules(p);
                // Cancellation is only noticed between passes, so stopping can take up to one
                // interval.
                System.Threading.Thread.Sleep(moduleEnumRate);
            }
		}

		/// <summary>
		/// Starts moduling monitoring.
		/// </summary>
		public void Start()
		{
			moduleWatcher.RunWorkerAsync();
		}

		protected override void DisposeManaged()
		{
			try
			{
				if (moduleWatcher != null)
				{
					moduleWatcher.CancelAsync();
					// Waiting for the worker to finish keeps it from adding entries while Save
					// writes the file.
					while (moduleWatcher.IsBusy)
					{
						// Give the process some time to shut down on its own...
						System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1));
					}
					moduleWatcher.Dispose();
					moduleWatcher = null;
				}
				this.Save();
			}
			finally
			{
				base.DisposeManaged ();
			}
		}

		/// <summary>
		/// Reads saved data from disk.
		/// </summary>
		public void Load()
		{
			// A missing file is first written from the current timeline so Deserialize has
			// something to read.
			if (!File.Exists(timelinePath))
			{
				this.Save();
			}
			try
			{
				timeline = (XmlSerializableDictionary)Xml.Deserialize(timelinePath, typeof(XmlSerializableDictionary));
			}
			catch (System.Xml.XmlException)
			{
				// A malformed file is deleted and Load runs again, which rewrites the file from
				// the in-memory timeline.
				File.Delete(timelinePath);
				this.Load ();
			}
		}

		/// <summary>
		/// Saves data to disk.
		/// </summary>
		public void Save()
		{
			try
			{
				// Write failures are swallowed, so Dispose and Load carry on even when nothing is
				// saved.
				Xml.Serialize(timelinePath, timeline);
			}
			catch ( Exception )
			{ }
		}
	}
}
