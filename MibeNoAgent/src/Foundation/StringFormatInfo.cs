/*
 * Holds the strings that Reflect.DescribeObject places around the whole object, each member
 * record, the member name, its type and its value. With the defaults, a member Count of type Int32
 * holding 3 renders as Count(Int32):"3", followed by ", ". Each record is appended after the
 * previous one with nothing in between.
 */
namespace MibeNo.Foundation
{
	///
	/// Controls various features for formatting an object in string form
	/// see also Reflect.DescribeObject
	///
	public class StringFormatInfo
	{
		
		// Returns default object format info
		private static StringFormatInfo defaultFormatInfo = new StringFormatInfo();
		/// <summary>
		/// One instance is shared by all callers, so changing a property here changes every later
		/// DescribeObject call that relies on Default.
		/// </summary>
		public static StringFormatInfo Default {
			get {
				return defaultFormatInfo;
			}
		}

		// format info
		private string metaDataPrefix = "(";
		/// <summary>
		/// This wraps the member's type name, which DescribeObject writes only when
		/// includeMemberTypes is true.
		/// </summary>
		public string MetaDataPrefix {
			get { return metaDataPrefix; }
			set { metaDataPrefix = value; }
		}
		
		private string metaDataSuffix = ")";
		public string MetaDataSuffix {
			get { return metaDataSuffix; }
			set { metaDataSuffix = value; }
		}
		
		private string setPrefix = string.Empty;
		public string SetPrefix {
			get { return setPrefix; }
			set { setPrefix = value; }
		}
		
		private string setSuffix = string.Empty;
		public string SetSuffix {
			get { return setSuffix; }
			set { setSuffix = value; }
		}

		private string recordPrefix = string.Empty;
		public string RecordPrefix {
			get { return recordPrefix; }
			set { recordPrefix = value; }
		}

		private string recordSuffix = ", ";
		public string RecordSuffix {
			get { return recordSuffix; }
			set { recordSuffix = value; }
		}

		private string namePrefix = string.Empty;
		public string NamePrefix {
			get { return namePrefix; }
			set { namePrefix = value; }
		}

		private string nameSuffix = ":";
		public string NameSuffix {
			get { return nameSuffix; }
			set { nameSuffix = value; }
		}

		/// <summary>
		/// Null member values come from DescribeValue as &lt;null&gt;, so they render as
		/// "&lt;null&gt;" inside these quotes.
		/// </summary>
		private string valuePrefix = "\"";
		public string ValuePrefix {
			get { return valuePrefix; }
			set { valuePrefix = value; }
		}

		private string valueSuffix = "\"";
		public string ValueSuffix {
			get { return valueSuffix; }
			set { valueSuffix = value; }
		}
		private bool alwaysDelimitValues = false;
		public bool AlwaysDelimitValues {
			get { return alwaysDelimitValues; }
			set { alwaysDelimitValues = value; }
		}

		
		// Whether to suppress the record suffix on the final record
		// eg. "Line1"; "Line2", - suppresses trailing comma when set to true
		private bool suppressTrailingRecordSuffix = true;
		public bool SuppressTrailingRecordSuffix {
			get { return suppressTrailingRecordSuffix; }
			set { suppressTrailingRecordSuffix = value; }
		}
	}
}
