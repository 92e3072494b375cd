using System;
using System.Text;

namespace MibeNo.Framework
{
	public class FileItem : EntityBase
	{
		public FileItem() { }

        /// <summary>
        /// Describes the volume the file is on; callers check its flags, such as
        /// FILE_NAMED_STREAMS, before relying on stream data.
        /// </summary>
        private VolumeInfo volumeInfo;
        /// <summary>
        /// For handling information about the volume the file exists on... determine if the data is reliable
        /// Assists in deciding if link & streams can be trusted on
        /// standard NTFS systems.
        /// </summary>
        public VolumeInfo VolumeInfo
        {
            get { return volumeInfo; }
            set { volumeInfo = value; }
        }

		private string filePath;
		public string Path
		{
			get { return filePath; }
			set { filePath = value; }
		}

		/// <summary>
		/// Created, Modified and Accessed are raw strings, not DateTime, so their format depends on
		/// the collector.
		/// </summary>
		private string fileCreated;
		public string Created
		{
			get { return fileCreated; }
			set { fileCreated = value; }
		}

		private string fileModified;
		public string Modified
		{
			get { return fileModified; }
			set { fileModified = value; }
		}

		private string fileAccessed;
		public string Accessed
		{
			get { return fileAccessed; }
			set { fileAccessed = value; }
		}

		private long fileSize;
		public long SizeInBytes
		{
			get { return fileSize; }
			set { fileSize = value; }
		}

		/// <summary>
		/// Null when no hash was taken for this file.
		/// </summary>
		private HashInfo hashInfo;
		public HashInfo HashInfo
		{
			get { return hashInfo; }
			set { hashInfo = value; }
		}

		/// <summary>
		/// Holds StreamItem subclasses such as FileStreamItem or AlternateDataStreamItem; null when
		/// no streams were collected.
		/// </summary>
		private StreamItem[] streams;
		public StreamItem[] Streams
		{
			get { return streams; }
			set { streams = value; }
		}
	}//end class FileItem

    /// <summary>
    /// Added this class to keep file system flags that are NOT per-file, but unique to partal/volume
    /// information about th file.
    /// </summary>
    public class VolumeInfo
    {
        public VolumeInfo() { }


        string volumeName;
        /// <summary>
        /// A human readable name Windows generally uses to describe a drive... e.g. "LOCAL DISK (C:)" for a typical boot volume.
        /// </summary>
        public string VolumeName
        {
            get { return volumeName; }
            set { volumeName = value; }
        }

        /// <summary>
        /// Shown in decimal by ToString, for example 305419896 rather than hex.
        /// </summary>
        uint volumeSerialNumber;
        /// <summary>
        /// This is a unique ID system level debugging programs use to identify volumes.
        /// </summary>
        public uint VolumeSerialNumber
        {
            get { return volumeSerialNumber; }
            set { volumeSerialNumber = value; }
        }

        /// <summary>
        /// Raw bit mask; the Flags property exposes the same bits as VolumeInfoFlags.
        /// </summary>
        uint fileSystemFlags;

        public uint FileSystemFlags
        {
            get { return fileSystemFlags; }
            set { fileSystemFlags = value; }
        }

        string fileSystemName;
        /// <summary>
        /// Something like FAT, NTFS, EXT2, etc...
        /// </summary>
        public string FileSystemName
        {
            get { return fileSystemName; }
            set { fileSystemName = value; }
        }

        /// <summary>
        /// Bit values of the flags that the Win32 volume information call returns; a mask can
        /// combine several.
        /// </summary>
        [Flags]
        public enum VolumeInfoFlags
        {
            FILE_CASE_SENSITIVE_SEARCH = 0x00000001,
            FILE_CASE_PRESERVED_NAMES = 0x00000002,
            FILE_UNICODE_ON_DISK = 0x00000004,
            FILE_PERSISTENT_ACLS = 0x00000008,
            FILE_FILE_COMPRESSION = 0x00000010,
            FILE_VOLUME_QUOTAS = 0x00000020,
            FILE_SUPPORTS_SPARSE_FILES = 0x00000040,
            FILE_SUPPORTS_REPARSE_POINTS = 0x00000080,
            FILE_SUPPORTS_REMOTE_STORAGE = 0x00000100,
            FILE_VOLUME_IS_COMPRESSED = 0x00008000,
            FILE_SUPPORTS_OBJECT_IDS = 0x00010000,
            FILE_SUPPORTS_ENCRYPTION = 0x00020000,
            FILE_NAMED_STREAMS = 0x00040000,
            FILE_READ_ONLY_VOLUME = 0x00080000,
        }

        /// <summary>
        /// Read-only view of fileSystemFlags; bits not named in the enum stay in the value and
        /// still show in ToString.
        /// </summary>
        public VolumeInfoFlags Flags
        {
            // A cast with no checks, so a mask of 0x00040003 reads as case-sensitive search,
            // case-preserved names and named streams.
            get { return (VolumeInfoFlags)fileSystemFlags; }
        }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat("{0}", FileSystemName); ;
            sb.AppendFormat(" Volume \"{0}\"", VolumeName);
            sb.AppendFormat(" SN {0}", VolumeSerialNumber);
            // The flags are printed in lowercase hex without padding, for example 700ff.
            sb.AppendFormat(" (Flags {0:x})", FileSystemFlags);
            return sb.ToString();
        }
    }
}
