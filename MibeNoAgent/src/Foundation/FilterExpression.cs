using System.Text;

namespace MibeNo.Foundation
{
	public sealed class FilterExpression
	{
		/// <summary>
		/// The text as a literal inside a quoted LIKE pattern of a row filter: quotes doubled, and
		/// the wildcards and brackets enclosed in brackets.
		/// </summary>
		public static string GetSafeInput(string input)
		{
			StringBuilder safe = new StringBuilder();
			foreach (char c in input)
			{
				switch (c)
				{
					case '\'': safe.Append("''"); break;
					case '*': case '%': case '[': case ']': safe.Append('[').Append(c).Append(']'); break;
					default: safe.Append(c); break;
				}
			}
			return safe.ToString();
		}
	}
}
