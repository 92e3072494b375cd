using System;
using System.IO;


namespace MibeNo.Framework
{
	/// <summary>
	/// Indicates the information about a stream(s) associated with this file.  If the file is not found or does not exist
	/// then all fields will remain empty.
	/// </summary>
	public abstract class StreamItem : EntityBase
	{

		public StreamItem()
		{
		}

		/// <summary>
		/// Length drives how much FileStreamItem.LoadData reads; it is not taken from the file
		/// itself.
		/// </summary>
		private long length;
		public long Length
		{
			get { return length; }
			set { length = value; }
		}

		private long offset;
		public long Offset
		{
			get { return offset; }
			set { offset = value; }
		}

		private byte[] data;
		public byte[] Data
		{
			get { return data; }
			set { data = value; }
		}

        /// <summary>
        /// Deriving classes will determine what's possible 
        /// for loading data...  Like files for instance.
        /// </summary>
        public abstract bool CanLoadData
        {
            get;
        }

        /// <summary>
        /// Subclasses should fill Data only when CanLoadData is true.
        /// </summary>
        public abstract void LoadData();
	}

    public class FileStreamItem : StreamItem
    {
        public FileStreamItem() : base() { }

        string path;
        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public override bool CanLoadData
        {
            // Data is read into one byte array whose size must fit in an int, which is why Length
            // is checked against Int32.MaxValue.
            get { return System.IO.File.Exists(this.path) && this.Length < Int32.MaxValue; }
        }

        //Loads the actual file data... could be dangerous... use judiciously
        public override void LoadData()
        {
            if(CanLoadData)
                using (BinaryReader br = new BinaryReader(File.OpenRead(this.Path)))
                {
                    // Reads at most Length bytes from the start; Offset is not used, and a shorter
                    // file gives a shorter array.
                    this.Data = br.ReadBytes((int)this.Length);
                }
        }

        public override string ToString()
        {
            return String.Format("{0} ({1} bytes)", this.Path, this.Length);
        }
    }

    /// <summary>
    /// Inherits Path but overrides CanLoadData, so LoadData in the base class never reads anything
    /// for these items.
    /// </summary>
    public class AlternateDataStreamItem : FileStreamItem
    {
        public AlternateDataStreamItem() : base() { }

        string shortStreamName = string.Empty;
        public string ShortStreamName
        {
            get { return shortStreamName; }
            set { shortStreamName = value; }
        }

        public override string ToString()
        {
            return string.Format("{0} ({1} bytes)", this.ShortStreamName, this.Length);
        }

        /// <summary>
        /// Loading ADS data is not supported; there is no filename
        /// for the ADS to open from the FS...
        /// </summary>
        public override bool CanLoadData
        {
            get { return false; }
        }
    }
}
