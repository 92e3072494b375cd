/*
 * Describes a file or folder choice: title, extension filter and its index, suggested file name
 * and selection mode. Two instances are equal when their display names are equal.
 */
using System;
namespace MibeNo.Foundation {
	public class DataFileInfo {
		public enum FileSelectMode {
			SingleFile,
			MultipleFiles,
			SingleFolder,
			MultipleFolders
		}

		public DataFileInfo() {}

		public DataFileInfo(String title, String extFilter, String suggestedFileName) {
			displayName = title;
			extensionFilter = extFilter;
			this.suggestedFileName = suggestedFileName;
		}



		/// <summary>
		/// Defaults to choosing a single file.
		/// </summary>
		private FileSelectMode selectMode = FileSelectMode.SingleFile;

		public FileSelectMode SelectMode {
			get { return selectMode; }
			set { selectMode = value; }
		}


		private String displayName;

		public String DisplayName {
			get { return displayName; }
			set { displayName = value; }
		}

		private String extensionFilter;

		public String ExtensionFilter {
			get { return extensionFilter; }
			set { extensionFilter = value; }
		}

		private int extensionFilterIndex;

		public int ExtensionFilterIndex {
			get { return extensionFilterIndex; }
			set { extensionFilterIndex = value; }
		}

		private String suggestedFileName;

		public String SuggestedFileName {
			get { return suggestedFileName; }
			set { suggestedFileName = value; }
		}


		/// <summary>
		/// Only the display name counts, so two instances with different filters but the same title
		/// are equal. This matches GetHashCode.
		/// </summary>
		public override bool Equals(object obj) {
			// Equality compares the display name to the display name of the other DataFileInfo.
			DataFileInfo other = obj as DataFileInfo;
			return other != null && String.Equals(displayName, other.displayName);
		}

		public override int GetHashCode() {
			return displayName.GetHashCode();
		}
	}
}
