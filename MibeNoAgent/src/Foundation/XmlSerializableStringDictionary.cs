/*
 * Gives string-typed access to the base sorted list, by key or by sorted position.
 */
namespace MibeNo.Foundation
{
	using System;
	using System.Xml.Serialization;

	public class XmlSerializableStringDictionary : XmlSerializableDictionary
	{

		public void Add(string key, string value)
		{
			Dictionary.Add(key, value);
		}

		public string this[string key]
		{
			get
			{
				// A missing key gives an empty string, since Convert.ToString turns the null
				// lookup result into String.Empty.
				return Convert.ToString(Dictionary[key]);
			}
			set
			{
				Dictionary[key] = value;
			}
		}

		public string this[int index]
		{
			get
			{
				return Convert.ToString(InnerSortedList.GetByIndex(index));
			}
			set 
			{
				InnerSortedList.SetByIndex(index, value);
			}
		}
	}
}
