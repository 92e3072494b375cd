using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace MibeNo.Foundation
{
	/// <summary>
	/// The alternate data streams of a file on an NTFS volume, through the Windows API.
	/// </summary>
	public sealed class NTFS
	{
		public class StreamInfo
		{
			private string streamName;
			private string shortStreamName;
			private long length;

			/// <summary>The file's path with the stream's name, "path:name:$DATA".</summary>
			public string StreamName { get { return streamName; } set { streamName = value; } }
			/// <summary>The stream's own name, ":name:$DATA".</summary>
			public string ShortStreamName { get { return shortStreamName; } set { shortStreamName = value; } }
			public long Length { get { return length; } set { length = value; } }
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct WIN32_FIND_STREAM_DATA
		{
			public long StreamSize;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 296)]
			public string cStreamName;
		}

		private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern IntPtr FindFirstStreamW(string fileName, int infoLevel, out WIN32_FIND_STREAM_DATA data, int flags);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern bool FindNextStreamW(IntPtr handle, out WIN32_FIND_STREAM_DATA data);

		[DllImport("kernel32.dll")]
		private static extern bool FindClose(IntPtr handle);

		/// <summary>
		/// The file's named streams; the default stream ("::$DATA") is not one of them.
		/// </summary>
		public static StreamInfo[] ReadStreams(string path)
		{
			ArrayList streams = new ArrayList();
			WIN32_FIND_STREAM_DATA data;
			IntPtr handle = FindFirstStreamW(path, 0, out data, 0);
			if (handle == INVALID_HANDLE_VALUE)
			{
				return new StreamInfo[0];
			}
			try
			{
				do
				{
					if (data.cStreamName == "::$DATA") continue;
					StreamInfo info = new StreamInfo();
					info.ShortStreamName = data.cStreamName;
					info.StreamName = path + data.cStreamName;
					info.Length = data.StreamSize;
					streams.Add(info);
				}
				while (FindNextStreamW(handle, out data));
			}
			finally
			{
				FindClose(handle);
			}
			return (StreamInfo[]) streams.ToArray(typeof(StreamInfo));
		}
	}
}
