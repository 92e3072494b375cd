using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;

namespace MibeNo.Foundation
{
	/// <summary>
	/// Reads the TCP and UDP tables of this computer, with the owning processes, through the IP
	/// Helper API (iphlpapi.dll). Each Get... call fills the matching table property.
	/// </summary>
	public class IPHelper : DisposableBase
	{
		/// <summary>A table of connections as the callers walk it: a count and the rows.</summary>
		public class ConnectionTable
		{
			public int dwNumEntries;
			public ConnectionRow[] table;

			internal ConnectionTable(List<ConnectionRow> rows)
			{
				table = rows.ToArray();
				dwNumEntries = table.Length;
			}
		}

		/// <summary>One TCP connection or UDP listener; Remote and StrgState are empty for UDP.</summary>
		public class ConnectionRow
		{
			public IPEndPoint Local;
			public IPEndPoint Remote;
			public string StrgState = string.Empty;
			public int dwProcessId;
			public string ProcessName = string.Empty;
		}

		private const int NO_ERROR = 0;
		private const int ERROR_INSUFFICIENT_BUFFER = 122;
		private const int AF_INET = 2;
		private const int AF_INET6 = 23;
		private const int TCP_TABLE_OWNER_PID_ALL = 5;
		private const int UDP_TABLE_OWNER_PID = 1;

		// MIB_TCP_STATE values 1..12.
		private static readonly string[] states = { "UNKNOWN", "CLOSED", "LISTEN", "SYN_SENT", "SYN_RCVD",
			"ESTABLISHED", "FIN_WAIT1", "FIN_WAIT2", "CLOSE_WAIT", "CLOSING", "LAST_ACK", "TIME_WAIT", "DELETE_TCB" };

		[StructLayout(LayoutKind.Sequential)]
		private struct MIB_TCPROW
		{
			public uint dwState, dwLocalAddr, dwLocalPort, dwRemoteAddr, dwRemotePort;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct MIB_TCPROW_OWNER_PID
		{
			public uint dwState, dwLocalAddr, dwLocalPort, dwRemoteAddr, dwRemotePort, dwOwningPid;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct MIB_TCP6ROW_OWNER_PID
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] ucLocalAddr;
			public uint dwLocalScopeId, dwLocalPort;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] ucRemoteAddr;
			public uint dwRemoteScopeId, dwRemotePort, dwState, dwOwningPid;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct MIB_UDPROW
		{
			public uint dwLocalAddr, dwLocalPort;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct MIB_UDPROW_OWNER_PID
		{
			public uint dwLocalAddr, dwLocalPort, dwOwningPid;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct MIB_UDP6ROW_OWNER_PID
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] ucLocalAddr;
			public uint dwLocalScopeId, dwLocalPort, dwOwningPid;
		}

		[DllImport("iphlpapi.dll")]
		private static extern int GetExtendedTcpTable(IntPtr pTcpTable, ref int pdwSize, bool bOrder, int ulAf, int tableClass, int reserved);

		[DllImport("iphlpapi.dll")]
		private static extern int GetExtendedUdpTable(IntPtr pUdpTable, ref int pdwSize, bool bOrder, int ulAf, int tableClass, int reserved);

		[DllImport("iphlpapi.dll")]
		private static extern int GetTcpTable(IntPtr pTcpTable, ref int pdwSize, bool bOrder);

		[DllImport("iphlpapi.dll")]
		private static extern int GetUdpTable(IntPtr pUdpTable, ref int pdwSize, bool bOrder);

		private delegate int TableCall(IntPtr buffer, ref int size);

		// One native buffer serves every call; it grows as the tables need and is freed on Dispose.
		private IntPtr buffer = IntPtr.Zero;
		private int bufferSize;
		private readonly Dictionary<int, string> processNames = new Dictionary<int, string>();

		public ConnectionTable TcpExConnections { get; private set; }
		public ConnectionTable TcpConnections { get; private set; }
		public ConnectionTable UdpExConnections { get; private set; }
		public ConnectionTable UdpConnections { get; private set; }

		/// <summary>TCP connections of IPv4 and IPv6 with their owning processes (GetExtendedTcpTable).</summary>
		public void GetExTcpConnections()
		{
			var rows = new List<ConnectionRow>();
			foreach (var r in Read<MIB_TCPROW_OWNER_PID>((IntPtr b, ref int s) => GetExtendedTcpTable(b, ref s, true, AF_INET, TCP_TABLE_OWNER_PID_ALL, 0), true))
				rows.Add(Row(V4(r.dwLocalAddr, r.dwLocalPort), V4(r.dwRemoteAddr, r.dwRemotePort), r.dwState, r.dwOwningPid));
			// A computer without IPv6 has no such table; that leaves the IPv4 rows.
			foreach (var r in Read<MIB_TCP6ROW_OWNER_PID>((IntPtr b, ref int s) => GetExtendedTcpTable(b, ref s, true, AF_INET6, TCP_TABLE_OWNER_PID_ALL, 0), false))
				rows.Add(Row(V6(r.ucLocalAddr, r.dwLocalScopeId, r.dwLocalPort), V6(r.ucRemoteAddr, r.dwRemoteScopeId, r.dwRemotePort), r.dwState, r.dwOwningPid));
			TcpExConnections = new ConnectionTable(rows);
		}

		/// <summary>IPv4 TCP connections without processes (GetTcpTable).</summary>
		public void GetTcpConnections()
		{
			var rows = new List<ConnectionRow>();
			foreach (var r in Read<MIB_TCPROW>((IntPtr b, ref int s) => GetTcpTable(b, ref s, true), true))
				rows.Add(Row(V4(r.dwLocalAddr, r.dwLocalPort), V4(r.dwRemoteAddr, r.dwRemotePort), r.dwState, null));
			TcpConnections = new ConnectionTable(rows);
		}

		/// <summary>UDP listeners of IPv4 and IPv6 with their owning processes (GetExtendedUdpTable).</summary>
		public void GetExUdpConnections()
		{
			var rows = new List<ConnectionRow>();
			foreach (var r in Read<MIB_UDPROW_OWNER_PID>((IntPtr b, ref int s) => GetExtendedUdpTable(b, ref s, true, AF_INET, UDP_TABLE_OWNER_PID, 0), true))
				rows.Add(Row(V4(r.dwLocalAddr, r.dwLocalPort), null, 0, r.dwOwningPid));
			foreach (var r in Read<MIB_UDP6ROW_OWNER_PID>((IntPtr b, ref int s) => GetExtendedUdpTable(b, ref s, true, AF_INET6, UDP_TABLE_OWNER_PID, 0), false))
				rows.Add(Row(V6(r.ucLocalAddr, r.dwLocalScopeId, r.dwLocalPort), null, 0, r.dwOwningPid));
			UdpExConnections = new ConnectionTable(rows);
		}

		/// <summary>IPv4 UDP listeners without processes (GetUdpTable).</summary>
		public void GetUdpConnections()
		{
			var rows = new List<ConnectionRow>();
			foreach (var r in Read<MIB_UDPROW>((IntPtr b, ref int s) => GetUdpTable(b, ref s, true), true))
				rows.Add(Row(V4(r.dwLocalAddr, r.dwLocalPort), null, 0, null));
			UdpConnections = new ConnectionTable(rows);
		}

		/// <summary>
		/// Calls an API until the buffer is large enough (the table may grow between calls) and
		/// reads the table: a DWORD count followed by the rows. A failing call throws, unless it
		/// is optional, which then gives no rows.
		/// </summary>
		private T[] Read<T>(TableCall call, bool required)
		{
			int size = bufferSize;
			int result;
			while ((result = call(buffer, ref size)) == ERROR_INSUFFICIENT_BUFFER)
			{
				Marshal.FreeHGlobal(buffer);
				buffer = IntPtr.Zero;
				bufferSize = 0;
				buffer = Marshal.AllocHGlobal(size);
				bufferSize = size;
			}
			if (result != NO_ERROR)
			{
				if (required)
					throw new Win32Exception(result);
				return new T[0];
			}
			int count = Marshal.ReadInt32(buffer);
			int rowSize = Marshal.SizeOf(typeof(T));
			var rows = new T[count];
			for (int i = 0; i < count; i++)
				rows[i] = Marshal.PtrToStructure<T>(buffer + 4 + i * rowSize);
			return rows;
		}

		private ConnectionRow Row(IPEndPoint local, IPEndPoint remote, uint state, uint? pid)
		{
			var row = new ConnectionRow { Local = local, Remote = remote };
			if (remote != null)
				row.StrgState = state < states.Length ? states[state] : state.ToString();
			if (pid.HasValue)
			{
				row.dwProcessId = (int)pid.Value;
				row.ProcessName = ProcessName(row.dwProcessId);
			}
			return row;
		}

		private string ProcessName(int pid)
		{
			string name;
			if (!processNames.TryGetValue(pid, out name))
			{
				try
				{
					name = Process.GetProcessById(pid).ProcessName;
				}
				catch (Exception)
				{
					// The process ended since the table was read, or may not be opened.
					name = string.Empty;
				}
				processNames[pid] = name;
			}
			return name;
		}

		// The tables hold the port in network byte order in the low word of the DWORD.
		private static int Port(uint port)
		{
			return (int)(((port & 0xFF) << 8) | ((port >> 8) & 0xFF));
		}

		// An IPv4 address DWORD holds the bytes in network order, as IPAddress(long) reads them.
		private static IPEndPoint V4(uint address, uint port)
		{
			return new IPEndPoint(new IPAddress(address), Port(port));
		}

		private static IPEndPoint V6(byte[] address, uint scope, uint port)
		{
			return new IPEndPoint(new IPAddress(address, scope), Port(port));
		}

		protected override void DisposeManaged()
		{
			Marshal.FreeHGlobal(buffer);
			buffer = IntPtr.Zero;
			bufferSize = 0;
			base.DisposeManaged();
		}
	}
}
