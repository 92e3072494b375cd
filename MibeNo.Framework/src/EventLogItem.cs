/*
 * Holds one event log record as plain text: every field, including the numeric-looking ones and
 * both times, is a string stored and returned unchanged, with no parsing or validation. Identity
 * and equality come from EntityBase, which gives each item a fresh GUID id and a UTC creation
 * time, so two records with identical fields still compare unequal.
 */
namespace MibeNo.Framework
{
	public class EventLogItem : EntityBase
	{
		public EventLogItem() { }

		private string evtSource;
		public string source
		{
			get { return evtSource; }
			set { evtSource = value; }
		}

		private string evtCategory;
		public string category
		{
			get { return evtCategory; }
			set { evtCategory = value; }
		}

		private string evtCategoryNum;
		public string categoryNum
		{
			get { return evtCategoryNum; }
			set { evtCategoryNum = value; }
		}

		private string evtEID;
		public string EID
		{
			get { return evtEID; }
			set { evtEID = value; }
		}

		private string evtIndex;
		public string index
		{
			get { return evtIndex; }
			set { evtIndex = value; }
		}

		private string evtMachine;
		public string machine
		{
			get { return evtMachine; }
			set { evtMachine = value; }
		}

		private string evtMessage;
		public string message
		{
			get { return evtMessage; }
			set { evtMessage = value; }
		}

		/// <summary>
		/// Kept as text, so any ordering of events by this value is by string, not by time.
		/// </summary>
		private string evtGenTime;
		public string genTime
		{
			get { return evtGenTime; }
			set { evtGenTime = value; }
		}

		private string evtWriteTime;
		public string writeTime
		{
			get { return evtWriteTime; }
			set { evtWriteTime = value; }
		}

		private string evtUser;
		public string user
		{
			get { return evtUser; }
			set { evtUser = value; }
		}

		private string evtType;
		public string type
		{
			get { return evtType; }
			set { evtType = value; }
		}

		private string evtLog;
		public string log
		{
			get { return evtLog; }
			set { evtLog = value; }
		}

	}//end class EventLogItem
}
