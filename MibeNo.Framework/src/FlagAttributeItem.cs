/*
 * Attribute carrying one integer flag, which ToString prints in decimal, e.g. 5 gives "Flag: 5".
 */
using System;

namespace MibeNo.Framework
{
	public class FlagAttributeItem : AttributeItem
	{
		public FlagAttributeItem() { }

		private int flagValue;
		public int FlagValue
		{
			get { return flagValue; }
			set { flagValue = value; }
		}

		public override string ToString()
		{
			return "Flag: " + Convert.ToString(FlagValue);
		}
	}
}
