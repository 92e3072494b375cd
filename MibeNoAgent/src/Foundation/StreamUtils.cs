using System.IO;

namespace MibeNo.Foundation
{
	///
	/// Collection of helper methods for operating with streams. 
	///
	public sealed class StreamUtils
	{
		/// <summary>
		/// 32767 bytes per copy block.
		/// </summary>
		const int defaultBlockSize = 32 * 1024 - 1;

		static public byte[] ReadToEnd( Stream input ) {
			MemoryStream bufferedContent = BufferToEnd( input );
			return bufferedContent.ToArray();
		}

		static public MemoryStream BufferToEnd( Stream input ) {
			// attempt to get the length of the stream to pre-size the memory stream.
			int memStreamDataSize = -1;
			try {
				// Non-seekable streams throw here; this is ignored and the buffer grows as needed.
				memStreamDataSize = (int) input.Length;
			} catch {
			}			
			MemoryStream chunk;
			if (memStreamDataSize > -1) {
				// preallocated mem stream to avoid overhead of buffer resizing when using default
				// constructor.
				chunk = new MemoryStream( memStreamDataSize );
			} else {
				chunk = new MemoryStream();
			}
			CopyStream( input, chunk );
			// The returned stream is positioned at its end; rewind before reading from it.
			return chunk;
		}

		static public void CopyStream( Stream source, Stream target ) {
			CopyStream( source, target, defaultBlockSize );
		}
		static public void CopyStream( Stream source, Stream target, int blockSize ) {
			byte[] buffer = new byte[blockSize];
			int nBytesToRead = source.Read( buffer, 0, blockSize );
			// Read returning 0 marks end of stream; short reads are written as received.
			while (nBytesToRead > 0) {
				target.Write( buffer, 0, nBytesToRead );
				nBytesToRead = source.Read( buffer, 0, blockSize );
			}
		}
	}
}
