/*
 * Opens files for reading and writing, wrapping any path ending in .gz (in any case) in a
 * SharpZipLib gzip stream, and extracts zip archives into a directory. Reads go through a
 * ProgressStream when UseProgressStream is on, optionally after preloading the file into memory.
 * ExtractZip checks each entry with IsInsideDirectory before writing it.
 */
using System;
using System.IO;
using System.Reflection;

using MibeNo;
using MibeNo.Framework;

using log4net;

namespace MibeNo.Foundation
{
	public class Compression
	{
		private static ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
		private static string gzipExtension = ".gz";

		/// <summary>
		/// Read once at type initialization through Settings.GetSetting, with fallbacks of 2^32
		/// bytes for the preload threshold and 2^20-byte copy chunks.
		/// </summary>
		private static long PreloadGreaterThanSize = Convert.ToInt64(Settings.GetSetting("Compression.PreloadGreaterThanSize", Math.Pow(2,32)));
		private static int PreloadBlockSize = Convert.ToInt32(Settings.GetSetting("Compression.PreloadBlockSize", Math.Pow(2,20)));
		private static bool UseProgressStream = Convert.ToBoolean(Settings.GetSetting("Compression.UseProgressStream", true));

		public static Stream OpenRead(string path)
		{
			IProgressSource ps = null;
			return OpenRead(path, out ps);
		}

		/// <summary>
		/// The out parameter is the ProgressStream, not the returned stream, and it is null when
		/// progress streams are off. For .gz files the gzip stream sits on top of it, so
		/// KnownLength and progress count compressed bytes on disk.
		/// </summary>
		public static Stream OpenRead(string path, out IProgressSource ps)
		{
			Stream s = null;
			if(UseProgressStream)
			{
				FileInfo fi = new FileInfo(path);
				
				Stream fileStream = null;
				// Files at or above the threshold, and small enough for a MemoryStream, are read fully
				// into memory in PreloadBlockSize chunks.
				if(fi.Length >= PreloadGreaterThanSize && fi.Length <= int.MaxValue)
				{
					MemoryStream preloadStream = new MemoryStream((int)fi.Length);
					using (Stream fis = fi.OpenRead())
					{
						StreamUtils.CopyStream(fis, preloadStream, PreloadBlockSize);
					}
					preloadStream.Position = 0;
					fileStream = preloadStream;
				}
				else
				{
					// FileShare.ReadWrite lets the file be read while another process still has it
					// open for writing.
					fileStream = fi.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				}

				ProgressStream fds = new ProgressStream(path, fileStream);
				fds.KnownLength = fi.Length;

				s = fds;
				ps = fds;
			}
			else
			{
				ps = null;
				s = File.OpenRead(path);
			}
		
			if (Path.GetExtension(path).ToLower() == gzipExtension)
			{
				return GetCompressedInputStream(s);
			}
			return s;
		}

		public static Stream OpenWrite(string path)
		{
			Stream s;
			// An existing file is truncated in place, and FileShare.Read lets readers open it
			// while it is being written.
			if(File.Exists(path))
			{
				s = File.Open(path, FileMode.Truncate, FileAccess.Write, FileShare.Read);
			}
			else
			{
				s = File.Open(path, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
			}

			if (Path.GetExtension(path).ToLower() == gzipExtension)
			{
				return GetCompressedOutputStream(s);
			}
			return s;
		}


		public static Stream GetCompressedInputStream(Stream source)
		{
			return new ICSharpCode.SharpZipLib.GZip.GZipInputStream(source);
		}
		
		public static Stream GetCompressedOutputStream(Stream target)
		{
			return new ICSharpCode.SharpZipLib.GZip.GZipOutputStream(target);
		}

		/// <summary>
		/// Writes the remaining compressed data and the gzip footer without closing the stream, so
		/// call it before the underlying stream is closed. Streams that are not a GZipOutputStream
		/// are left alone.
		/// </summary>
		public static void FinishCompressedStream(Stream stream)
		{
			ICSharpCode.SharpZipLib.GZip.GZipOutputStream gzipStream = stream as ICSharpCode.SharpZipLib.GZip.GZipOutputStream;
			if(gzipStream != null)
			{
				gzipStream.Flush();
				gzipStream.Finish();
			}
		}


		public static void ExtractZip(Stream input, string targetDir)
		{
			ExtractZip(input, targetDir, null);
		}


		public static void ExtractZip(Stream input, string targetDir, EventHandler progress)
		{
			Directory.CreateDirectory(targetDir);
				
			using (ICSharpCode.SharpZipLib.Zip.ZipInputStream zipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(input))
			{
				ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
				int count = 0;
				while ((entry = zipStream.GetNextEntry()) != null)
				{
					count++;
					if(progress != null)
					{
						// The total is -1 because a streaming zip read does not know the entry
						// count. The count includes entries that are later skipped.
						progress(zipStream, new ProgressEventArgs("Extracting", count + " files", count, -1));
					}

					log.Debug(entry.Name);

					string fullPath = Path.Combine(targetDir, entry.Name);
					string fullDirPath = System.IO.Path.GetDirectoryName(fullPath);

					if(!IsInsideDirectory(targetDir, fullPath))
					{
						log.Warn("Skipping entry outside of target directory: " + entry.Name);
						continue;
					}

					// Names ending in a separator are directory entries and only create the
					// folder. File entries overwrite any existing file.
					if(Path.GetFileName(fullPath) == string.Empty)
					{
						if (!Directory.Exists(fullDirPath))
						{
							Directory.CreateDirectory(fullDirPath);
						}
					}
					else
					{
						Directory.CreateDirectory(fullDirPath);
						using (FileStream streamWriter = File.Create(fullPath))
						{
							StreamUtils.CopyStream(zipStream, streamWriter, 2048);
						}
					}
				}
			}
		}

		private static bool IsInsideDirectory(string baseDir, string path)
		{
			string root = Path.GetFullPath(baseDir);
			// The trailing separator stops a sibling such as "C:\output" from matching the root
			// "C:\out". An entry like "../x.txt" resolves outside the root and is rejected, and
			// the comparison ignores case.
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
			{
				root += Path.DirectorySeparatorChar;
			}
			return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}
	}
}
