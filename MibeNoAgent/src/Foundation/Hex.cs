/*
 * Formats bytes as hexadecimal text. GetHex writes each byte with DigitFormat followed by
 * DigitSep. GetHexLines groups bytes into blocks of BlockSizeInDigits bytes and BlocksPerLine
 * blocks per line, optionally prefixing an offset and appending a FormatUtils display string.
 */
using System;
using System.Collections;
using System.Text;

namespace MibeNo.Foundation
{
	public class Hex
	{
		private string digitSep = string.Empty;
		private int blockSizeInDigits = 8;
		private int blocksPerLine = 2;
		private string blockSep = " ";

		private string offsetFormat = "{0:X8}{1}";
		private string digitFormat = "{0:x2}{1}";

		private string displayStringSep = "   ";

		public int BlockSizeInDigits
		{
			get { return blockSizeInDigits; }
			set { blockSizeInDigits = value; }
		}

		public int BlocksPerLine
		{
			get { return blocksPerLine; }
			set { blocksPerLine = value; }
		}

		
		private int lineLength = 0;
		public Hex(String digitSep)
		{
			this.digitSep = digitSep;
			// Computed once from the digit separator and the default block layout, so later
			// changes to BlockSizeInDigits or BlocksPerLine leave it unchanged. With Hex() it is
			// 2*1 + 2*(3*8) = 50.
			lineLength = (blocksPerLine * blockSep.Length) + ((blocksPerLine) * ((2 + digitSep.Length) * blockSizeInDigits));
		}

		public Hex() : this(" ")
		{
		}

		public string DigitSep
		{
			get { return digitSep; }
			set { digitSep = value; }
		}

		public string BlockSep
		{
			get { return blockSep; }
			set { blockSep = value; }
		}

		public string OffsetFormat
		{
			get { return offsetFormat; }
			set { offsetFormat = value; }
		}

		public string DigitFormat
		{
			get { return digitFormat; }
			set { digitFormat = value; }
		}

		public string GetHex(byte[] bytes, int start, int count)
		{
			StringBuilder retr = new StringBuilder();
			for (int x = start; x < (start+count); x++)
			{
				// Every byte, the last included, is followed by digitSep, so {0x0A, 0xFF} gives
				// "0a ff ".
				retr.AppendFormat(digitFormat, bytes[x], digitSep);
			}
			return retr.ToString();
		}

		public string[] GetHexLines(byte[] bytes)
		{
			return GetHexLines(bytes, 0, bytes.Length, false, false);
		}

		public string DisplayStringSep
		{
			get { return displayStringSep; }
			set { displayStringSep = value; }
		}

		public string[] GetHexLines(byte[] bytes, int start, int count, bool prependOffset, bool appendDisplayString)
		{
			int lineBytesLength = blockSizeInDigits * blocksPerLine;
			int leftover = bytes.Length % lineBytesLength;
			ArrayList results = new ArrayList(leftover);

			int start2 = start;
			int currentBlok = 0;
			
			int lineStart = start;
			string currentLine = string.Empty;
			// A do-while loop, so a count of 0 still yields one line. With the defaults, 20 bytes
			// give one line of bytes 0-15 in two blocks and a second line of bytes 16-19.
			do
			{
				int sizeOfCurrentBlok = Math.Min(blockSizeInDigits, (start + count) - start2);
				currentLine += GetHex(bytes, start2, sizeOfCurrentBlok);
				
				start2 += sizeOfCurrentBlok;
				
				if (currentBlok >= (blocksPerLine - 1) || start2 >= (start + count))
				{
					// End of current line:
					if(appendDisplayString)
					{
						if(currentLine.Length < lineLength)
						{
							// A short final line is padded to lineLength so display strings line
							// up, e.g. 5 bytes make 15 characters plus 35 spaces.
							currentLine += new string(' ', lineLength - currentLine.Length);
						}
						currentLine += displayStringSep;
						currentLine += FormatUtils.Default.GetDisplayString(bytes, lineStart, start2-lineStart);
					}

					if(prependOffset)
					{
						// lineStart indexes the whole array, so offsets begin at start rather than
						// 0. An offset of 16 gives "00000010" followed by displayStringSep.
						currentLine = string.Format(offsetFormat, lineStart, displayStringSep) + currentLine;
					}

					lineStart = start2;

					results.Add(currentLine);
					currentLine = string.Empty;
					currentBlok = 0;					
				}
				else
				{
					currentLine += blockSep;
					currentBlok++;
				}
			} while (start2 < (start+count));
			return (string[])results.ToArray(typeof(string));
		}

		private static Hex defaultHex = new Hex();
		public static Hex Default
		{
			get { return defaultHex; }
		}
	}
}
