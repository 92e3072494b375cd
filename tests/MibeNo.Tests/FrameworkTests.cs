/*
 * Checks the GlobalTime and Http helpers with fixed inputs. It covers time stamps that must name a
 * folder and parse back, word and clock styles of span formatting, clamping of early dates, and
 * the hex MD5 used for digest hashes.
 */
using System;
using MibeNo.Framework;
using Xunit;

namespace MibeNo.Tests
{
	public class FrameworkTests
	{
		[Fact]
		public void AuditTimeStampNamesOneFolderAndParsesBack()
		{
			DateTime start = new DateTime(2026, 12, 13, 15, 4, 5, 678);
			string name = start.ToString(GlobalTime.TimeStampFormat);

			// A stamp that names one audit folder may hold no slash, backslash or colon, so
			// IndexOfAny must find none of them and return -1.
			Assert.Equal(-1, name.IndexOfAny(new char[] { '/', '\\', ':' }));
			// The value carries 678 milliseconds, so parsing it back to an equal value shows the
			// format keeps milliseconds.
			Assert.Equal(start, GlobalTime.Parse(name, GlobalTime.TimeStampFormat));
			Assert.False(GlobalTime.CanParse("not a time", GlobalTime.TimeStampFormat));
		}

		[Fact]
		public void FormatTimeSpanUsesWordsAndDropsEmptyParts()
		{
			TimeSpan ts = new TimeSpan(2, 1, 0, 5, 7);
			// The span is 2 days, 1 hour, 0 minutes, 5 seconds and 7 ms; the empty minutes and the
			// milliseconds, which this format has no field for, are left out, and the parts are
			// joined by two spaces.
			Assert.Equal("2 days  1 hour  5 seconds", GlobalTime.FormatTimeSpan(ts, "ddddhhhhmmmmssss"));
			Assert.Equal("1 day  14 hours", GlobalTime.FormatTimeSpan(new TimeSpan(1, 14, 0, 0), "ddddhhhhmmmmssss"));
			// The two-letter fields give the short forms: "1d" for days, and the bare hour count
			// 14.
			Assert.Equal("1d 14", GlobalTime.FormatTimeSpan(new TimeSpan(1, 14, 0, 0), "ddhh"));
			Assert.Equal("2 days  01:00:05", GlobalTime.FormatTimeSpan(new TimeSpan(2, 1, 0, 5), "dddd hh:mm:ss"));
			Assert.Equal("01:02:03.007", GlobalTime.FormatTimeSpan(new TimeSpan(0, 1, 2, 3, 7), "hh:mm:ss.fff"));
			// Truncation drops the 456 ms and keeps the whole seconds.
			Assert.Equal(new TimeSpan(1, 2, 3), GlobalTime.TruncateToSeconds(new TimeSpan(0, 1, 2, 3, 456)));
		}

		[Fact]
		public void TheAuditsElapsedColumnReadsAsASpan()
		{
			// As HostAuditCommandListView formats a command's Elapsed.
			Assert.Equal("1.02:03:04", GlobalTime.FormatTimeSpan(GlobalTime.TruncateToSeconds(new TimeSpan(1, 2, 3, 4, 567)), GlobalTime.ShortTimeSpanFormat));
		}

		[Fact]
		public void DatesBeforeTheFileTimeEpochAreClamped()
		{
			// DateTime.MinValue lies before the earliest time the helper accepts, so it comes back
			// as GlobalTime.Min in the sortable "s" form.
			Assert.Equal(GlobalTime.Min.ToString("s"), GlobalTime.GetGlobalTimeString(DateTime.MinValue));
			Assert.Equal("2026-12-13T01:02:03", GlobalTime.GetGlobalTimeString(new DateTime(2026, 12, 13, 1, 2, 3)));
		}

		[Fact]
		public void DigestHashIsLowerCaseHexOfTheMd5()
		{
			// RFC 2617's example: HA1 of "Mufasa:testrealm@host.com:Circle Of Life".
			Assert.Equal("939e7578ed9e3c518a452acee763bce9",
				Http.GetMD5HashBinHex("Mufasa:testrealm@host.com:Circle Of Life"));
			// A length of 8 keeps the hash's first 8 bytes, which is the first 16 hex digits of
			// the full value.
			Assert.Equal("939e7578ed9e3c51", Http.GetMD5HashBinHex("Mufasa:testrealm@host.com:Circle Of Life", 8));
		}
	}
}
