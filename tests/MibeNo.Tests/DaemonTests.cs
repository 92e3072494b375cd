/*
 * Runs the agent's HTTP daemon on a loopback port and drives it with WebClient. The tests cover
 * Digest login, the per-auditor routes, download paths with awkward characters, and refusal of
 * peers outside the allowed networks. Each daemon test starts through StartAgent, which writes a
 * user into a temp users file and waits for the server's Started event before any request. Dispose
 * stops the controller and deletes that file. StartAgent and FreePort are internal so other test
 * classes can start the same daemon. The last two tests exercise NetworkMask and
 * DigestAuthentication directly, without a server.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Security.Principal;
using System.Threading;
using MibeNo.Foundation;
using MibeNo.Foundation.Net;
using Xunit;

namespace MibeNo.Tests
{
	/// <summary>
	/// The agent's daemon on loopback, made as its start makes it.
	/// </summary>
	public class DaemonTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets its own users file.
		/// </summary>
		private readonly string users = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
		private WebServerAuditController controller;
		private string root;

		public void Dispose()
		{
			if (controller != null) controller.Dispose();
			File.Delete(users);
		}

		/// <summary>
		/// Sets root, the base URL that Get prefixes to every path, so it must run before any Get.
		/// </summary>
		private void Start(params string[] switches)
		{
			int port;
			controller = StartAgent(users, null, out port, switches);
			root = "http://127.0.0.1:" + port + "/";
		}

		/// <summary>
		/// The agent's daemon as its start makes it, on a free loopback port, with the user alice in
		/// the users file, and with the manager given (else the start's own); returns once it listens.
		/// </summary>
		internal static WebServerAuditController StartAgent(string users, AuditorManager manager, out int port, params string[] switches)
		{
			port = FreePort();
			WebServerAuditController agent = Agent.GetWebServerAuditController();
			// A null manager leaves the one the controller was built with.
			if (manager != null) agent.AuditorManager = manager;
			// One UserManager writes alice into the file, and a second, built on the same file and
			// realm, is the one handed to the agent.
			new UserManager(users, "MibeNo").AddUser("alice", "secret");
			agent.UserManager = new UserManager(users, "MibeNo");
			ManualResetEvent started = new ManualResetEvent(false);
			// The handler is attached before Start, so a quick start cannot raise the event before
			// anyone listens.
			agent.HttpServer.Started += delegate { started.Set(); };
			string[] args = new string[switches.Length + 2];
			args[0] = "-d";
			args[1] = "-bind:127.0.0.1:" + port;
			switches.CopyTo(args, 2);
			Assert.True(agent.Start(new Arguments(args)));
			// Waits up to ten seconds; a timeout fails the test instead of letting requests reach
			// a server that is not listening yet.
			Assert.True(started.WaitOne(10000));
			return agent;
		}

		/// <summary>A loopback port that nothing listens on.</summary>
		internal static int FreePort()
		{
			// Port 0 lets the OS pick an unused loopback port, which is read back and then
			// released so the daemon can bind it.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint) probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		private byte[] Get(string path, NetworkCredential credential)
		{
			WebClient client = new WebClient();
			if (credential != null)
			{
				CredentialCache cache = new CredentialCache();
				// The credential is registered for the Digest scheme on the daemon root, so
				// WebClient answers the daemon's challenge with it.
				cache.Add(new Uri(root), "Digest", credential);
				client.Credentials = cache;
			}
			return new HttpClient(client).DownloadData(root + path);
		}

		private static HttpStatusCode StatusOf(Action request)
		{
			// WebClient raises a WebException for a non-success status, and its Response holds the
			// status code the daemon sent.
			WebException ex = Assert.Throws<WebException>(() => request());
			return ((HttpWebResponse) ex.Response).StatusCode;
		}

		[Fact]
		public void DigestUsersAreAskedForAndChecked()
		{
			Start();
			WebException ex = Assert.Throws<WebException>(() => Get("auditors", null));
			HttpWebResponse response = (HttpWebResponse) ex.Response;
			Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
			// The realm in the challenge must match the realm the users file was written with.
			Assert.StartsWith("Digest realm=\"MibeNo\"", response.Headers["WWW-Authenticate"]);

			string list = System.Text.Encoding.UTF8.GetString(Get("auditors", new NetworkCredential("alice", "secret")));
			Assert.Contains("<AuditorName>w32processes</AuditorName>", list);
			Assert.Equal(HttpStatusCode.Unauthorized, StatusOf(() => Get("auditors", new NetworkCredential("alice", "wrong"))));
			// An authenticated registry query with these keys still answers with a RegistryList
			// document.
			Assert.Contains("<RegistryList", Text(Get("w32registry.xml?keys=HKEY_CURRENT_USER%5CNo,Such&subkeys=0", new NetworkCredential("alice", "secret"))));
		}

		[Fact]
		public void RoutesServeEachAuditorByName()
		{
			// With authentication off, every request below goes without credentials.
			Start("-noauth");
			string file = Path.GetTempFileName();
			try
			{
				File.WriteAllText(file, "payload");
				Assert.Equal("payload", System.Text.Encoding.ASCII.GetString(Get("download?path=" + Uri.EscapeDataString(file), null)));
				// A file name holding &a=b checks that the escaped path reaches the daemon whole,
				// rather than being split into a further query parameter.
				File.WriteAllText(file + "&a=b", "other");
				Assert.Equal("other", System.Text.Encoding.ASCII.GetString(Get("download?path=" + Uri.EscapeDataString(file + "&a=b"), null)));

				string dir = Path.GetDirectoryName(file), name = Path.GetFileName(file);
				string files = Text(Get("w32files.xml?path=" + Uri.EscapeDataString(dir) + "&pattern=" + name + "&hash=md5", null));
				Assert.Contains("<Path>" + file + "</Path>", files);
				Assert.Contains("<HashProvider>md5</HashProvider>", files);

				// The file agent keeps state across requests: add registers a folder and pattern,
				// run lists the matches, and clear empties the list, so the later run no longer
				// finds the file.
				Get("w32fileagent.xml?cmd=add&path=" + Uri.EscapeDataString(dir) + "&pattern=" + name, null);
				Assert.Contains("<Path>" + file + "</Path>", Text(Get("w32fileagent.xml?cmd=run", null)));
				Get("w32fileagent.xml?cmd=clear", null);
				Assert.DoesNotContain("<Path>" + file + "</Path>", Text(Get("w32fileagent.xml?cmd=run", null)));
			}
			finally
			{
				File.Delete(file);
				File.Delete(file + "&a=b");
			}

			// The .gz route returns a compressed audit; it is decompressed here to check that the
			// root element names its auditor.
			using (Stream gz = new GZipStream(new MemoryStream(Get("w32processes.xml.gz", null)), CompressionMode.Decompress))
			{
				Assert.Contains("<ProcessList auditor=\"w32processes\"", new StreamReader(gz).ReadToEnd());
			}
			Assert.Contains("<RegistryList", Text(Get("w32registry.xml?keys=HKEY_CURRENT_USER&subkeys=0", null)));
			Assert.Contains("<AuditIssueList", Text(Get("issues.xml", null)));
			// favicon.ico answers with an empty body, and an unknown route answers 404.
			Assert.Empty(Get("favicon.ico", null));
			Assert.Equal(HttpStatusCode.NotFound, StatusOf(() => Get("nosuch.xml", null)));
		}

		private static string Text(byte[] data)
		{
			return System.Text.Encoding.UTF8.GetString(data);
		}

		[Fact]
		public void PeersOutsideTheAllowedNetworksAreRefused()
		{
			// Loopback lies in neither allowed network, so the daemon answers 403 even with
			// authentication off.
			Start("-noauth", "-allow:10.0.0.0/8,192.168.0.0/16");
			Assert.Equal(HttpStatusCode.Forbidden, StatusOf(() => Get("auditors", null)));
		}

		[Fact]
		public void NetworkMaskMatchesItsNetworkOnly()
		{
			NetworkMask mask = NetworkMask.Parse("192.168.4.0/22");
			Assert.True(mask.Contains(IPAddress.Parse("192.168.7.255")));
			Assert.False(mask.Contains(IPAddress.Parse("192.168.8.0")));
			// Without a prefix length the mask matches that one address only, /0 matches every
			// address, and a prefix above 32 throws FormatException.
			Assert.True(NetworkMask.Parse("127.0.0.1").Contains(IPAddress.Loopback));
			Assert.False(NetworkMask.Parse("127.0.0.1").Contains(IPAddress.Parse("127.0.0.2")));
			Assert.True(NetworkMask.Parse("0.0.0.0/0").Contains(IPAddress.Parse("8.8.8.8")));
			Assert.Throws<FormatException>(() => NetworkMask.Parse("10.0.0.0/33"));
		}

		[Fact]
		public void DigestRejectsUnknownUsersAndStaleNonces()
		{
			UserManager userManager = new UserManager(users, "MibeNo");
			userManager.AddUser("alice", "secret");
			DigestAuthentication digest = new DigestAuthentication();
			digest.UserAuthenticator = userManager;
			string nonce = digest.NonceManager.GetCurrentNonce();
			string ha1 = userManager.GetHashedPassword("alice");
			// Built by hand as MD5(HA1:nonce:MD5(method:uri)), the Digest form without qop, from
			// the HA1 stored for alice.
			string response = MibeNo.Framework.Http.GetMD5HashBinHex(ha1 + ":" + nonce + ":" + MibeNo.Framework.Http.GetMD5HashBinHex("GET:/auditors"));
			NameValueCollection headers = new NameValueCollection();
			string username;
			IPrincipal principal;

			headers["Authorization"] = "Digest username=\"alice\", realm=\"MibeNo\", nonce=\"" + nonce + "\", uri=\"/auditors\", response=\"" + response + "\"";
			Assert.Equal(DigestAuthentication.AuthenticateResult.Authenticated, digest.Authenticate("GET", headers, out username, out principal));
			Assert.Equal("alice", principal.Identity.Name);

			// Only the user name changes, so an unknown user is the only possible cause of the
			// result.
			headers["Authorization"] = headers["Authorization"].Replace("alice", "bob");
			Assert.Equal(DigestAuthentication.AuthenticateResult.InvalidUser, digest.Authenticate("GET", headers, out username, out principal));

			((DigestNonceManager) digest.NonceManager).MaxNonceAge = TimeSpan.FromMinutes(-1);
			// With a negative maximum age the current nonce is already too old, so the same hash
			// now gives ExpiredNonce.
			string stale = digest.NonceManager.GetCurrentNonce();
			headers["Authorization"] = "Digest username=\"alice\", nonce=\"" + stale + "\", uri=\"/auditors\", response=\"" + response + "\"";
			Assert.Equal(DigestAuthentication.AuthenticateResult.ExpiredNonce, digest.Authenticate("GET", headers, out username, out principal));
			Assert.True(userManager.IsUserPassword("alice", "secret"));
			// The realm is part of the check: the same file read under another realm rejects
			// alice's password.
			Assert.False(new UserManager(users, "other realm").IsUserPassword("alice", "secret"));
		}
	}
}
