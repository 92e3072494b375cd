using System;

namespace MibeNo.Framework
{
	/// <summary>
	/// Utillity type used by other FirstResponse modules
	/// Represents storage for hash information and provides serialization functions
	/// </summary>
	public class HashInfo
	{
		private String hashProvider;
		public String HashProvider
		{
			get { return hashProvider; }
			set { hashProvider = value; }
		}

		private byte[] hash;
		public byte[] Hash
		{
			get { return hash; }		
			set { hash = value; }	
		}

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // A null Hash gives an empty hex part, for example "MD5: ".
            if (Hash != null)
            {
                foreach (byte b in Hash)
                {
                    // Two lowercase hex digits per byte, so bytes 0x0A and 0xFF become "0aff".
                    sb.AppendFormat("{0:x2}", b);
                }
            }

            return string.Format("{0}: {1}", HashProvider, sb.ToString());
        }
	}
}
