using System.IO;
using MibeNo.Framework;

namespace MibeNo.Foundation
{
	/// <summary>
	/// What a path's volume is: its name and file system, and whether it is removable or remote.
	/// </summary>
	public sealed class DiskUtils
	{
		public static VolumeInfo GetVolumeInfo(string root)
		{
			DriveInfo drive = new DriveInfo(root);
			VolumeInfo info = new VolumeInfo();
			info.VolumeName = drive.VolumeLabel;
			info.FileSystemName = drive.DriveFormat;
			return info;
		}

		public static bool IsRemovableDrive(string path)
		{
			return GetDriveType(path) == DriveType.Removable;
		}

		public static bool IsRemote(string path)
		{
			return GetDriveType(path) == DriveType.Network;
		}

		private static DriveType GetDriveType(string path)
		{
			return new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path))).DriveType;
		}
	}
}
