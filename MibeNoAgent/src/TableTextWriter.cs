namespace MibeNo
{
	using System;
	using System.IO;
	using System.Data;
	using System.Security.Cryptography;

	/// <summary>
	/// <!-- Theory of operation
	/// 
	/// This class handles the low level details of the extraction of table data
	/// into a delimited text stream. The RecordFormatInfo contains all the information needed to
	/// format the stream from specifying the characters used to delimit record, specifying the
	/// characters used to delimit fields in a record, to specifying characters which are to be
	/// escaped when they appear in the field.  The class also allows quoting (prefix/suffix)
	/// characters for both fields and records.
	///
	/// -->
	/// </summary>
	public class TableTextWriter
	{
		public TableTextWriter()
		{
		}


		/// <summary>
		/// The RecordFormatInfo describes how to write a record into a stream.
		/// </summary>
		public class RecordFormatInfo
		{
			public RecordFormatInfo()
			{
			}

			/// <summary>
			/// The character sequences that are to separate the individual records.
			/// </summary>
			public string RecordDelim
			{
				get
				{
					return recordDelim;
				}
				set
				{
					recordDelim = value;
				}
			}

			/// <summary>
			/// The character sequences that are to separate each field in a record.
			/// </summary>
			public string FieldDelim
			{
				get
				{
					return fieldDelim;
				}
				set
				{
					fieldDelim = value;
				}
			}

			/// <summary>
			/// The character sequences that are to appear before each record.
			/// </summary>
			public string RecordPrefix
			{
				get
				{
					return recordPrefix;
				}
				set
				{
					recordPrefix = value;
				}
			}

			/// <summary>
			/// The character sequences that are to appear after each record.
			/// </summary>
			public string RecordSuffix
			{
				get
				{
					return recordSuffix;
				}
				set
				{
					recordSuffix = value;
				}
			}

			/// <summary>
			/// The character sequences that are to appear before each field.
			/// </summary>
			public string FieldPrefix
			{
				get
				{
					return fieldPrefix;
				}
				set
				{
					fieldPrefix = value;
				}
			}

			/// <summary>
			/// The character sequences that are to appear after each field.
			/// </summary>
			public string FieldSuffix
			{
				get
				{
					return fieldSuffix;
				}
				set
				{
					fieldSuffix = value;
				}
			}

			/// <summary>
			/// The characters that need to be escaped if they appear in a field.
			/// </summary>
			public char[] CharsToEscape
			{
				get
				{
					return charsToEscape;
				}
				set
				{
					charsToEscape = value;
				}
			}

			/// <summary>
			/// The C# format string that is used to escape an character.  The
			/// format string is formatted with an integer representing the escaped
			/// character.  For example:
			///    "%{0:x2}"
			/// </summary>
			public string EscapeFormat
			{
				get
				{
					return escapeFormat;
				}
				set
				{
					escapeFormat = value;
				}
			}

			private string recordDelim = String.Empty;
			private string fieldDelim = String.Empty;
			private string recordPrefix = String.Empty;
			private string recordSuffix = String.Empty;
			private string fieldPrefix = String.Empty;
			private string fieldSuffix = String.Empty;
			private char[] charsToEscape = null;
			private string escapeFormat = null;
		}


		/// <summary>
		/// Stores the record format to use when writing the header record.
		/// </summary>
		public RecordFormatInfo HeaderRecordFormat
		{
			get
			{
				return headerRecordFormat;
			}
			set
			{
				headerRecordFormat = value;
			}
		}


		/// <summary>
		/// Stores the record format to use when writing a record.
		/// </summary>
		public RecordFormatInfo RecordFormat
		{
			get
			{
				return recordFormat;
			}
			set
			{
				recordFormat = value;
			}
		}


		///<summary>
		/// Returns a record format struct suitable for CSV.
		/// </summary>
		public static RecordFormatInfo CsvRecordFormat
		{
			get
			{
				RecordFormatInfo format = new RecordFormatInfo();
				format.RecordSuffix = "\n";
				format.FieldDelim = ",";
				format.FieldPrefix = "\"";
				format.FieldSuffix = "\"";
				format.EscapeFormat = "%{0:x2}";
				// A double quote inside a field becomes "%22" rather than being doubled. Readers
				// of this output must decode the % escapes.
				format.CharsToEscape = new char[] {'"', '\n', '\r'};
				return format;
			}
		}


		///<summary>
		/// Returns a record format struct suitable for tab-delimited text files.
		/// </summary>
		public static RecordFormatInfo TabRecordFormat
		{
			get
			{
				RecordFormatInfo format = new RecordFormatInfo();
				format.FieldDelim = "\t";
				// Unlike CSV, which ends records with "\n", this uses the platform newline, for
				// example "\r\n" on Windows.
				format.RecordSuffix = Environment.NewLine;
				format.EscapeFormat = "%{0:X2}";
				format.CharsToEscape = new char[] {'\t', '\n', '\r'};
				return format;
			}
		}


		/// <summary>
		/// Replace any occurance of the specified character using the format specified using the
		/// character's integer value.  If escapeFormat is "%{0:x2}" and c is '\n', then all
		/// instanaces of '\n' are repaced by the string
		/// "%0a";
		/// </summary>
		protected string Replace(string val, char c, string escapeFormat)
		{
			// Formats the character's code point, so with "%{0:x2}" a double quote becomes "%22"
			// and a tab becomes "%09".
			string replacement = String.Format(escapeFormat, (int) c);
			// Replaces every occurrence of the character in one pass, and returns the input
			// unchanged when the character is absent.
			return val.Replace(Convert.ToString(c), replacement);
		}


		/// <summary>
		/// Applies each character in CharsToEscape in array order to the running result. A null
		/// CharsToEscape throws here, so any format used for writing needs a non-null array.
		/// </summary>
		protected string Escape(string val, RecordFormatInfo format)
		{
			// If EscapeFormat's own output contained a character listed later in CharsToEscape,
			// that later pass would escape the replacement again. The order of CharsToEscape
			// therefore matters for such formats.
			foreach (char c in format.CharsToEscape)
			{
				val = Replace(val, c, format.EscapeFormat);
			}

			return val;
		}


		/// <summary>
		/// Returns the identity mapping 0..n-1, so every item is written in its original order.
		/// Subclasses can override this to reorder or drop items.
		/// </summary>
		public virtual int[] GetItemIndexes(object[] items)
		{
			int[] indexes = new int[items.Length];
			for (int i=0; i<items.Length; i++)
			{
				indexes[i] = i;
			}
			return indexes;
		}


		public virtual void WriteRecord(TextWriter writer, RecordFormatInfo format, object[] itemArray)
		{
			WriteRecord(writer, format, itemArray, GetItemIndexes(itemArray));
		}


		/// <summary>
		/// itemIndexes picks which items are written and in what order, and each index must be a
		/// valid position in itemArray. An empty index list writes only the record prefix and
		/// suffix.
		/// </summary>
		public virtual void WriteRecord(TextWriter writer, RecordFormatInfo format, object[] itemArray, params int[] itemIndexes)
		{
			writer.Write(format.RecordPrefix);

			string[] values = new string[itemIndexes.Length];
			
			for (int n = 0; n < itemIndexes.Length; n++)
			{
				object item = itemArray[itemIndexes[n]];
				// Convert.ToString turns null into an empty string, so a null item becomes an
				// empty quoted field such as "" in CSV.
				string val = Convert.ToString(item);

				// escape the value
				string evalue = Escape(val, format);

				// The prefix and suffix are added after escaping, so the quote characters
				// themselves are never escaped.
				values[n] = format.FieldPrefix + evalue + format.FieldSuffix;
			}

			// The field delimiter is not escaped inside values. CSV relies on the quoting to
			// protect commas, while the tab format escapes the tab itself instead.
			string outvalue = String.Join(format.FieldDelim, values);

			writer.Write(outvalue);
			writer.Write(format.RecordSuffix);
		}


		public virtual int[] GetColumnIndexes(
			DataColumnCollection columns,
			params string[] names)
		{
			int[] indexes = new int[names.Length];
			for (int i=0; i<names.Length; i++)
			{
				// IndexOf returns -1 for an unknown column name, and that value makes WriteRecord
				// throw when it indexes the item array.
				indexes[i] = columns.IndexOf(names[i]);
			}
			
			return indexes;
		}


		public virtual void WriteRecord(TextWriter writer, RecordFormatInfo format, DataRow row, params string[] columns)
		{
			// The column indexes are recomputed for every row. This is why rows from different
			// tables still resolve by name.
			WriteRecord(writer, format, row.ItemArray, GetColumnIndexes(row.Table.Columns, columns));
		}

		/// <summary>
		/// Get a list of column names off the view.
		/// </summary>
		/// <param name="view"></param>
		/// <returns></returns>
		public string[] GetColumns(DataView view)
		{
			return GetColumns(view.Table);
		}

		/// <summary>
		/// Get the column names from a table.
		/// </summary>
		/// <param name="table"></param>
		/// <returns></returns>
		public string[] GetColumns(DataTable table)
		{
			string[] columns = new string[table.Columns.Count];
			for (int i=0; i<columns.Length; i++)
			{
				columns[i] = table.Columns[i].ColumnName;
			}
			return columns;
		}


		/// <summary>
		/// Calculate the column indexes for the specified columns and write
		/// the specified records using those columns.
		/// Assumption: Each row in the array has the same DataTable.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="rows"></param>
		/// <param name="columns"></param>
		public void WriteRecords(TextWriter writer, DataRow[] rows, params string[] columns)
		{
			foreach (DataRow row in rows)
			{
				// This overload uses the recordFormat field directly, while the others read the
				// RecordFormat property. Both refer to the same format.
				WriteRecord(writer, recordFormat, row, columns);
			}
		}


		///<summary>
		/// Write the rows of the specified table using the current record format.
		///</summary>
		public void WriteRecords(TextWriter writer, DataTable table)
		{
			string[] columns = GetColumns(table);
			WriteRecords(writer, table, columns);
		}


		/// <summary>
		/// Write a header record representing all the column names.
		/// </summary>
		/// <param name="table"></param>
		/// <param name="writer"></param>
		public void WriteHeader(TextWriter writer, DataTable table)
		{
			WriteHeader(writer, table, GetColumns(table));
		}


		/// <summary>
		/// Write a header record representing the specified column names.
		/// </summary>
		/// <param name="table"></param>
		/// <param name="writer"></param>
		public void WriteHeader(TextWriter writer, DataTable table, params string[] columns)
		{
			// The column names themselves are written as the record's items, so they are escaped
			// and quoted like data. The table argument is not used here.
			WriteRecord(writer, HeaderRecordFormat, columns);
		}


		/// <summary>
		/// Write a header record representing all the column names of the view's table.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="view"></param>
		public void WriteHeader(TextWriter writer, DataView view)
		{
			WriteHeader(writer, view.Table);
		}


		/// <summary>
		/// Write all the rows in the table using the specified columns.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="table"></param>
		/// <param name="columns"></param>
		public void WriteRecords(TextWriter writer, DataTable table, params string[] columns)
		{
			foreach (DataRow row in table.Rows)
			{
				WriteRecord(writer, RecordFormat, row, columns);
			}
		}


		/// <summary>
		/// Calculate the column indexes for the specified columns and write
		/// the specified records using those columns.
		/// Assumption: Each row in the array has the same DataTable.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="rows"></param>
		/// <param name="columns"></param>
		public void WriteRecords(TextWriter writer, DataRowView[] drvs, params string[] columns)
		{
			foreach (DataRowView drv in drvs)
			{
				WriteRecord(writer, RecordFormat, drv.Row, columns);
			}
		}


		/// <summary>
		/// Calculate the column indexes for the specified columns and write
		/// all the rows of view using those columns.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="view"></param>
		/// <param name="columns"></param>
		public void WriteRecords(TextWriter writer, DataView view, params string[] columns)
		{
			foreach (DataRowView row in view)
			{
				WriteRecord(writer, RecordFormat, row.Row, columns);
			}
		}

		/// <summary>
		/// Each read of CsvRecordFormat builds a new instance, so the header format and the record
		/// format are separate objects and changing one leaves the other as it was.
		/// </summary>
		private RecordFormatInfo headerRecordFormat = CsvRecordFormat;
		private RecordFormatInfo recordFormat = CsvRecordFormat;
	}
}
