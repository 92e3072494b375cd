using System;
using System.Xml.Serialization;

namespace MibeNo.Framework
{
	/// <summary>
	/// Summary description for HostAuditItem.
	/// </summary>
	public class HostAuditItem : EntityBase
	{
		public HostAuditItem()
		{}

		private string hostName;
		public string HostName
		{
			get { return hostName; }
			set { hostName = value; }
		}

		private DateTime timeStamp;
		public DateTime TimeStamp
		{
			get { return timeStamp; }
			set { timeStamp = value; }
		}

		private TimeSpan duration;

		/// <summary>
		/// TimeSpan is not written by XmlSerializer, so the duration is stored through
		/// DurationInTicks instead.
		/// </summary>
		[XmlIgnore]
		public TimeSpan Duration
		{
			get { return duration; }
			set { duration = value; }
		}

		//Customer requires xml serialized to bitness independant value... as an integer
		//not as a plain text value...
		public long DurationInTicks
		{
			// One tick is 100 ns, so a duration of 1 second serializes as 10000000.
			get { return this.duration.Ticks; }
			set { duration = TimeSpan.FromTicks(value); }
		}
	}
}
