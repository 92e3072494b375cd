/*
 * Tests of the agent's command-line local output mode, run end to end through
 * CommandLineAuditController. Most tests call Audit, which starts the controller with "-o:"
 * pointing at this instance's temp folder and returns the single host/timestamp folder it
 * produced; the test then reads the XML back, gzipped or plain. Tests that need real system state
 * (files, a registry key, sockets, an event log entry) create it first and remove it in finally
 * blocks. xUnit builds a new instance for each test, so every test gets a fresh folder, deleted by
 * Dispose, while the auditor manager is static and shared.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using MibeNo.Foundation;
using MibeNo.Framework;
using Microsoft.Win32;
using Xunit;

namespace MibeNo.Tests
{
	/// <summary>
	/// The agent's local mode, through its controller and auditors as its start joins them.
	/// </summary>
	public class AgentTests : IDisposable
	{
		/// <summary>
		/// Unique per test instance and not created here, so it only exists once an audit has
		/// written into it; UsageAndListAuditNothing relies on that.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), "agent-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			// The existence check is needed because tests that audit nothing never create the
			// folder.
			if (Directory.Exists(dir)) Directory.Delete(dir, true);
		}

		/// <summary>
		/// Built once from the agent's own settings and shared by every test, so the tests see the
		/// same auditor set as the agent.
		/// </summary>
		private static readonly AuditorManager manager = new AuditorManager(Agent.GetAuditorManagerSettings());

		/// <summary>Runs -o with the switches and returns the one audit folder it made.</summary>
		private string Audit(params string[] switches)
		{
			// The output switch goes first, followed by the test's switches in their given order.
			string[] args = new string[switches.Length + 1];
			args[0] = "-o:" + dir;
			switches.CopyTo(args, 1);
			CommandLineAuditController controller = new CommandLineAuditController();
			controller.AuditorManager = manager;
			Assert.True(controller.Start(new Arguments(args)));
			// The expected layout is dir/host/start-time; asserting exactly one folder at each
			// level also means a test can call this only once.
			string[] hosts = Directory.GetDirectories(dir);
			Assert.Single(hosts);
			string[] audits = Directory.GetDirectories(hosts[0]);
			Assert.Single(audits);
			return audits[0];
		}

		private static XmlDocument Load(string path)
		{
			XmlDocument doc = new XmlDocument();
			// Load is used on both the ".xml.gz" and the plain ".xml" outputs, so this helper must
			// read either form.
			using (Stream s = Compression.OpenRead(path)) doc.Load(s);
			return doc;
		}

		[Fact]
		public void ArgumentsSplitAtTheFirstColon()
		{
			// Values are split at the first colon only, so "H:\audits" keeps its drive colon; "-A"
			// is read back as "a", a bare switch gives "", and "plain" has no dash, so it is not a
			// switch.
			Arguments a = new Arguments(new string[] { "-o:H:\\audits", "-l", "-A:x;y", "plain" });
			Assert.Equal("H:\\audits", a["o"]);
			Assert.Equal("", a["l"]);
			Assert.Equal("x;y", a["a"]);
			Assert.Null(a["x"]);
			Assert.Null(a["plain"]);
		}

		[Fact]
		public void UsageAndListAuditNothing()
		{
			// Usage and auditor list go to Console.Out, so it is captured here and restored in
			// finally, so later tests don't write into this StringWriter.
			StringWriter output = new StringWriter();
			TextWriter saved = Console.Out;
			Console.SetOut(output);
			try
			{
				CommandLineAuditController controller = new CommandLineAuditController();
				controller.AuditorManager = manager;
				// Both "-?" and "-l" make Start return false, meaning no audit ran.
				Assert.False(controller.Start(new Arguments(new string[] { "-o:" + dir, "-?" })));
				Assert.False(controller.Start(new Arguments(new string[] { "-o:" + dir, "-l" })));
			}
			finally
			{
				Console.SetOut(saved);
			}
			Assert.Contains("Local Output Mode", output.ToString());
			Assert.Contains("\tw32fileagent", output.ToString());
			// Neither run may create the output folder.
			Assert.False(Directory.Exists(dir));
		}

		[Fact]
		public void DefaultAuditWritesGzipFilesUnderHostAndStartTime()
		{
			// Excluding five auditors leaves the four checked below, which keeps the run short.
			string audit = Audit("-x:w32services;w32files;w32eventlogs;w32registry;w32tasks", "-h:testhost");
			Assert.Equal("testhost", Path.GetFileName(Path.GetDirectoryName(audit)));
			// The audit folder is named by its start time; five minutes of tolerance allows for a
			// slow run.
			DateTime started = GlobalTime.Parse(Path.GetFileName(audit), GlobalTime.TimeStampFormat);
			Assert.True((DateTime.UtcNow - started).TotalMinutes < 5);

			string[] files = Directory.GetFiles(audit);
			// Sorted because GetFiles gives no fixed order.
			Array.Sort(files);
			Assert.Equal(new string[] { "issues.xml.gz", "w32ports.xml.gz", "w32processes.xml.gz", "w32system.xml.gz" },
				Array.ConvertAll(files, Path.GetFileName));
			// Opened with a plain GZipStream rather than Load, so the ".gz" files are shown to be
			// ordinary gzip data.
			using (Stream s = new GZipStream(File.OpenRead(Path.Combine(audit, "w32system.xml.gz")), CompressionMode.Decompress))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(s);
				Assert.Equal(Environment.MachineName, doc.SelectSingleNode("/SystemInfo/SystemInfoItem/machine").InnerText);
			}
			XmlDocument processes = Load(Path.Combine(audit, "w32processes.xml.gz"));
			int pid = System.Diagnostics.Process.GetCurrentProcess().Id;
			// The test's own process must appear in the process list.
			Assert.NotNull(processes.SelectSingleNode("/ProcessList/ProcessItem[pid='" + pid + "']"));
		}

		[Fact]
		public void IncludeListAddsSystemAndExtensionChoosesPlainXml()
		{
			// The include list names only w32processes, yet w32system.xml is written as well;
			// "-e:.xml" switches the output to uncompressed files.
			string audit = Audit("-a:w32processes", "-e:.xml");
			string[] files = Array.ConvertAll(Directory.GetFiles(audit), Path.GetFileName);
			Array.Sort(files);
			Assert.Equal(new string[] { "w32processes.xml", "w32system.xml" }, files);
			// The byte order mark is trimmed first, so a leading '<' proves the text is raw XML
			// and not gzip.
			Assert.Equal('<', File.ReadAllText(Path.Combine(audit, "w32system.xml")).TrimStart('\uFEFF')[0]);
		}

		[Fact]
		public void AnUnknownAuditorInTheIncludeListIsSkipped()
		{
			// An unknown name does not make Start fail; the known auditor still runs.
			string audit = Audit("-a:nosuch;w32processes", "-e:.xml");
			string[] files = Array.ConvertAll(Directory.GetFiles(audit), Path.GetFileName);
			Array.Sort(files);
			Assert.Equal(new string[] { "w32processes.xml", "w32system.xml" }, files);
		}

		[Fact]
		public void FilesAuditHashesAndFiltersTheListedFiles()
		{
			// A sibling of dir, not a child, so Audit still finds just one host folder under dir.
			string data = dir + "-data";
			Directory.CreateDirectory(Path.Combine(data, "sub"));
			File.WriteAllText(Path.Combine(data, "a.txt"), "abc");
			File.WriteAllText(Path.Combine(data, "sub", "b.txt"), "def");
			File.WriteAllText(Path.Combine(data, "c.log"), "ghi");

			string audit;
			try
			{
				// The name pattern keeps a.txt and sub/b.txt, and the regex then keeps only b.txt,
				// so a match in the subfolder is required too.
				audit = Audit("-a:w32files", "-x:w32system", "-e:.xml", "-fp:" + data, "-fn:*.txt", "-fh:md5", "-fr:1", "-fm:b\\.txt$");
			}
			finally
			{
				// Deleted before the XML is read; the result already holds the hash.
				Directory.Delete(data, true);
			}
			XmlDocument files = Load(Path.Combine(audit, "w32files.xml"));
			XmlNodeList items = files.SelectNodes("/FileList/FileItem[HashInfo]");
			Assert.Equal(1, items.Count);
			Assert.Equal(Path.Combine(data, "sub", "b.txt"), items[0].SelectSingleNode("Path").InnerText);
			// md5("def")
			Assert.Equal(Convert.ToBase64String(new byte[] { 0x4e, 0xd9, 0x40, 0x76, 0x30, 0xeb, 0x10, 0x00, 0xc0, 0xf6, 0xb6, 0x38, 0x42, 0xde, 0xfa, 0x7d }),
				items[0].SelectSingleNode("HashInfo/Hash").InnerText);
			// c.log fails the name pattern, so it must not appear at all, not even without a hash.
			Assert.Null(files.SelectSingleNode("//FileItem[contains(Path,'c.log')]"));
		}

		[Fact]
		public void RegistryAuditReadsBackAWrittenKey()
		{
			// A unique key name keeps runs from clashing with each other or with existing keys.
			string name = "MibeNoTest" + Guid.NewGuid().ToString("N");
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\" + name))
			{
				key.SetValue("Answer", "forty-two");
			}
			try
			{
				string audit = Audit("-a:w32registry", "-e:.xml", "-rk:HKEY_CURRENT_USER\\Software\\" + name, "-rs:1");
				XmlDocument registry = Load(Path.Combine(audit, "w32registry.xml"));
				XmlNode value = registry.SelectSingleNode("//RegistryItem[type='REG_SZ']");
				Assert.EndsWith("\\Answer", value.SelectSingleNode("key").InnerText);
				// String values are reported base64-encoded, here as UTF-8 bytes.
				Assert.Equal("forty-two", System.Text.Encoding.UTF8.GetString(
					Convert.FromBase64String(value.SelectSingleNode("keyValue").InnerText)));
			}
			finally
			{
				// Removes the whole test key even if the audit or an assertion fails.
				Registry.CurrentUser.DeleteSubKeyTree("Software\\" + name);
			}
		}

		[Fact]
		public void PortsAuditListsAListenerAndAUdpSocketWithTheirProcess()
		{
			// Port 0 lets the system choose a free port; the real ports are read back below.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
			{
				try
				{
					int tcpPort = ((IPEndPoint) listener.LocalEndpoint).Port;
					int udpPort = ((IPEndPoint) udp.Client.LocalEndPoint).Port;
					MemoryStream output = new MemoryStream();
					// Called directly with empty settings and a memory stream, bypassing the
					// controller and files.
					new MibeNo.Auditing.PortsAuditor().Audit(output, new NameValueCollection());
					XmlDocument ports = new XmlDocument();
					// Reloaded from a copy because output's position is at its end after writing.
					ports.Load(new MemoryStream(output.ToArray()));
					string pid = System.Diagnostics.Process.GetCurrentProcess().Id.ToString();

					XmlNode tcp = ports.SelectSingleNode("//PortItem[protocol='TCP' and localPort='" + tcpPort + "']");
					// The whole document is the failure message, so a missing port can be
					// diagnosed.
					Assert.True(tcp != null, ports.OuterXml);
					Assert.Equal("LISTEN", tcp.SelectSingleNode("state").InnerText);
					Assert.Equal(pid, tcp.SelectSingleNode("pid").InnerText);
					Assert.Equal(System.Diagnostics.Process.GetCurrentProcess().ProcessName, tcp.SelectSingleNode("process").InnerText);
					XmlNode u = ports.SelectSingleNode("//PortItem[protocol='UDP' and localPort='" + udpPort + "']");
					Assert.Equal(pid, u.SelectSingleNode("pid").InnerText);
				}
				finally
				{
					listener.Stop();
				}
			}
		}

		[Fact]
		public void EventLogAuditReadsBackAWrittenEntry()
		{
			string logs = dir + "-logs";
			Directory.CreateDirectory(Path.Combine(logs, "System"));
			Directory.CreateDirectory(Path.Combine(logs, "Security"));
			// Under Mono this variable makes EventLog keep logs as files under the given folder,
			// so the test doesn't touch the machine's logs; System and Security exist there as
			// folders.
			Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + logs);
			try
			{
				System.Diagnostics.EventLog.CreateEventSource("MibeNoTest", "Application");
				System.Diagnostics.EventLog.WriteEntry("MibeNoTest", "written by the test", System.Diagnostics.EventLogEntryType.Warning, 42);
				XmlDocument events = Load(Path.Combine(Audit("-a:w32eventlogs", "-e:.xml"), "w32eventlogs.xml"));
				XmlNode entry = events.SelectSingleNode("/EventList/EventLogItem[source='MibeNoTest']");
				Assert.Equal("written by the test", entry.SelectSingleNode("message").InnerText);
				Assert.Equal("42", entry.SelectSingleNode("EID").InnerText);
				Assert.Equal("Application", entry.SelectSingleNode("log").InnerText);
			}
			finally
			{
				// Cleared in finally so later tests use the default event log store again.
				Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
				Directory.Delete(logs, true);
			}
		}

		[Fact]
		public void TasksAuditListsEveryScheduledTask()
		{
			XmlDocument tasks = Load(Path.Combine(Audit("-a:w32tasks", "-e:.xml"), "w32tasks.xml"));
			// The audit must hold one item per task the scheduler reports, whatever that count is.
			Assert.Equal(new TaskScheduler.ScheduledTasks().GetTaskNames().Length,
				tasks.SelectNodes("/TaskList/TaskItem").Count);
		}

		[Fact]
		public void XmlWritesItemsWithoutNamespacesAndReadsThemBack()
		{
			ProcessItem item = new ProcessItem();
			item.name = "x";
			StringWriter text = new StringWriter();
			using (XmlTextWriter writer = new XmlTextWriter(text))
			{
				writer.WriteStartElement("ProcessList");
				// Serializes a single item inside an outer element, as a list writer would.
				new Xml(typeof(ProcessItem)).Serialize(writer, item);
				writer.WriteEndElement();
			}
			Assert.DoesNotContain("xmlns", text.ToString());

			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			try
			{
				// Round trip through a temp file must keep the field values.
				Xml.Serialize(path, item);
				Assert.Equal("x", ((ProcessItem) Xml.Deserialize(path, typeof(ProcessItem))).name);
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
