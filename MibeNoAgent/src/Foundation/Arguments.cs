using System;
using System.Collections.Specialized;

namespace MibeNo.Foundation
{
	/// <summary>
	/// Command line switches: "-x" reads as "", "-x:v" as "v" (split at the first colon, so
	/// "-o:H:\audits" keeps its value), and an absent switch as null. Names ignore case.
	/// </summary>
	public class Arguments
	{
		private StringDictionary switches = new StringDictionary();

		public Arguments(string[] args)
		{
			foreach (string arg in args)
			{
				if (arg.Length < 2 || arg[0] != '-') continue;
				int colon = arg.IndexOf(':');
				if (colon < 0)
				{
					switches[arg.Substring(1)] = String.Empty;
				}
				else
				{
					switches[arg.Substring(1, colon - 1)] = arg.Substring(colon + 1);
				}
			}
		}

		public string this[string name]
		{
			get { return switches[name]; }
		}
	}
}
