/*
 * Checks three console pieces the viewers depend on. The loader reads a gzip-compressed agent file
 * into a DataTable, the style manager gives every Win32 auditor a table style and a loadable
 * viewer type, and the escaper makes user text literal inside a DataTable LIKE filter.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using MibeNo.Foundation;
using MibeNo.UI;
using Xunit;

namespace MibeNo.Tests
{
	/// <summary>
	/// The console's own types that its viewers rest on.
	/// </summary>
	public class ConsoleTypesTests
	{
		[Fact]
		public void LoaderReadsAnAgentFileIntoItsTable()
		{
			// Each run gets its own GUID-named folder, and the finally block deletes it whole.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "w32processes.xml.gz");
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			try
			{
				using (Stream output = Compression.OpenWrite(path))
				{
					new MibeNo.Auditing.ProcessesAuditor().Audit(output, new NameValueCollection());
				}
				DataTable table = new DataTable();
				Assert.Equal("w32processes", new AuditDataLoader(PlatformDefinition.Win32).Load(table, path));
				Assert.Equal("w32processes", table.TableName);
				string pid = System.Diagnostics.Process.GetCurrentProcess().Id.ToString();
				// The current process is running, so exactly one row must carry its id; the id is
				// compared as a quoted string.
				Assert.Single(table.Select("pid = '" + pid + "'"));
				Assert.Equal(MappingType.Hidden, table.Columns["Entity"].ColumnMapping);
			}
			finally
			{
				Directory.Delete(Path.GetDirectoryName(path), true);
			}
		}

		[Fact]
		public void EachAuditorGetsTheStyleOfItsTable()
		{
			TableStyleManager styles = new TableStyleManager(PlatformDefinition.Win32);
			foreach (AuditorDefinition definition in PlatformDefinition.Win32.AuditorDefinitions.Values)
			{
				Assert.Equal(definition.AuditorName, styles.GetTableStyleSource(definition.AuditorName).TableStyle.MappingName);
				Assert.NotNull(Type.GetType(definition.ViewerType, true));
			}
			// Asking twice for one auditor must return the very same source instance.
			Assert.Same(styles.GetTableStyleSource("w32ports"), styles.GetTableStyleSource("w32ports"));
		}

		[Fact]
		public void FilterInputIsTakenLiterally()
		{
			DataTable table = new DataTable();
			table.Columns.Add("name", typeof(string));
			table.Rows.Add("it's [50%] done*");
			table.Rows.Add("its 50 done");
			// Escaped, the quote, brackets, percent and star are matched literally, so only the
			// first row matches; the second row differs only in those characters.
			string filter = string.Format("[name] LIKE '*{0}*'", FilterExpression.GetSafeInput("'s [50%] done*"));
			Assert.Single(table.Select(filter));
			// Worked example: a quote is doubled and each of *, %, [ and ] is wrapped in brackets,
			// so a'b*%[] becomes a''b[*][%][[][]].
			Assert.Equal("a''b[*][%][[][]]", FilterExpression.GetSafeInput("a'b*%[]"));
		}
	}
}
