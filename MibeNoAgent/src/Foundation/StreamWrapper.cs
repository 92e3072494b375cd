/*
 * Wraps another stream and forwards each Stream member to it. After the inner call returns, it
 * writes a debug entry with the arguments and result. Buffers are logged through DescribeBuffer as
 * a hex sample of the first bytes plus the total length. Entries are built only when debug is
 * enabled for this class, and a call that throws is not logged.
 */
using System;
using System.IO;
using System.Reflection;
using MibeNo.Foundation;
using log4net;

namespace MibeNo.Foundation
{
	///
	/// Stream wrapper that logs every call to the inner stream, to make debugging easier
	///
	public class StreamWrapper : Stream 
	{
		private static readonly ILog log = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

		public static string DescribeBuffer(byte[] buffer)
		{
			return DescribeBuffer( buffer, 16 );
		}
		/// <summary>
		/// Null gives "&lt;null&gt;" and an empty array gives "[0]". Otherwise the first
		/// min(sampleBytes, length) bytes are shown as one hex block, always from index 0 whatever
		/// offset the caller used. A 40-byte buffer with the default 16 shows 16 bytes' hex
		/// followed by "(40 bytes)".
		/// </summary>
		public static string DescribeBuffer(byte[] buffer, int sampleBytes)
		{
			if (buffer == null) {
				return "<null>";
			}
			if (buffer.Length == 0) {
				return "[0]";
			}
			Hex hex = new Hex();
			hex.BlocksPerLine = 1;
			hex.BlockSizeInDigits = sampleBytes;
			// The doubled braces are literal braces around the whole description.
			return String.Format( "{{\"{0}\"({1} bytes)}}", hex.GetHex( buffer, 0, Math.Min( sampleBytes, buffer.Length ) ), buffer.Length );
		}
		private Stream innerStream;

		public StreamWrapper(Stream innerStream)
		{

			this.innerStream = innerStream;

			if (log.IsDebugEnabled) log.DebugFormat( "StreamWrapper(innerStream={0})", innerStream );
		}

		public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
		{

			// The buffer is described as soon as the read starts, so its sample may not yet hold
			// the data being read.
			IAsyncResult result = innerStream.BeginRead( buffer, offset, count, callback, state );

			if (log.IsDebugEnabled) log.DebugFormat( "BeginFormat(buffer={0},offset={1},count={2},callback={3},state={4}) returning {5}", DescribeBuffer( buffer ), offset, count, callback, state, result );
			return result;
		}

		public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
		{

			IAsyncResult result = innerStream.BeginWrite( buffer, offset, count, callback, state );
			if (log.IsDebugEnabled) log.DebugFormat( "BeginWrite(buffer={0},offset={1},count={2},callback={3},state={4})", DescribeBuffer( buffer ), offset, count, callback, state, result );
			return result;
		}

		public override int EndRead(IAsyncResult asyncResult)
		{

			int result = innerStream.EndRead( asyncResult );
			if (log.IsDebugEnabled) log.DebugFormat( "EndRead(asyncResult={0}) returning {1}", asyncResult, result );
			return result;
		}

		public override void EndWrite(IAsyncResult asyncResult)
		{

			innerStream.EndWrite( asyncResult );
			if (log.IsDebugEnabled) log.DebugFormat( "EndWrite(asyncResult={0})", asyncResult );
		}
		public override bool CanRead
		{

			get {
				var result = innerStream.CanRead;
				if (log.IsDebugEnabled) log.DebugFormat( "CanRead returning {0}", result );
				return result;
			}
		}
		public override bool CanSeek
		{

			get {
				bool result = innerStream.CanSeek;
				if (log.IsDebugEnabled) log.DebugFormat( "CanSeek returning {0}", result );
				return result;
			}
		}

		public override bool CanWrite
		{

			get {
				bool result = innerStream.CanWrite;
				if (log.IsDebugEnabled) log.DebugFormat( "CanWrite returning {0}", result );
				return result;
			}
		}

		/// <summary>
		/// This closes the inner stream as well, so wrapping a stream hands over its lifetime to
		/// the wrapper.
		/// </summary>
		public override void Close()
		{

			innerStream.Close();
			if (log.IsDebugEnabled) log.Debug( "Close()" );
		}

		public override void Flush()
		{

			innerStream.Flush();
			if (log.IsDebugEnabled) log.Debug( "Flush()" );
		}

		public override long Length
		{

			get {
				long result = innerStream.Length;
				if (log.IsDebugEnabled) log.DebugFormat( "Length returning {0}", result );
				return result;
			}
		}

		public override long Position
		{

			get {
				long result = innerStream.Position;
				if (log.IsDebugEnabled) log.DebugFormat( "Position returning {0}", result );
				return result;
			}
			set {
				innerStream.Position = value;
				if (log.IsDebugEnabled) log.DebugFormat( "Position set to {0}", value );
			}
		}


		public override int ReadByte()
		{

			int result = innerStream.ReadByte();
			if (log.IsDebugEnabled) log.DebugFormat( "ReadByte() returning {0}", result );
			return result;
		}

		public override int Read(byte[] buffer, int offset, int count)
		{

			int result = innerStream.Read( buffer, offset, count );
			// The buffer is described after the read, so with offset 0 the sample shows the bytes
			// just read.
			if (log.IsDebugEnabled) log.DebugFormat( "Read(buffer={0},offset={1},count={2}) returning {3}", DescribeBuffer( buffer ), offset, count, result );
			return result;
		}

		public override void Write(byte[] buffer, int offset, int count)
		{

			innerStream.Write( buffer, offset, count );
			if (log.IsDebugEnabled) log.DebugFormat( "Write(buffer={0},offset={1},count={2}", DescribeBuffer( buffer ), offset, count );
		}

		public override void SetLength(long value)
		{

			innerStream.SetLength( value );
			if (log.IsDebugEnabled) log.DebugFormat( "SetLength(value={0})", value );
		}

		public override long Seek(long offset, SeekOrigin origin)
		{

			long result = innerStream.Seek( offset, origin );
			if (log.IsDebugEnabled) log.DebugFormat( "Seek(offset={0},origin={1}) returning {2}", offset, origin, result );
			return result;
		}
	}
}
