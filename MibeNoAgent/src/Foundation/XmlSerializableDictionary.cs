/*
 * Keeps key/value pairs in a SortedList ordered by key, and gives subclasses typed access through
 * the protected Dictionary and InnerSortedList views of that same list. Entries turns the contents
 * into a DictionaryEntry array and rebuilds them from one, while Keys and Values are excluded from
 * XML serialization.
 */
namespace MibeNo.Foundation
{
	using System;
	using System.Collections;
	using System.Xml.Serialization;

	public class XmlSerializableDictionary
	{
		protected SortedList InnerSortedList
		{
			get
			{
				return innerSortedList;
			}
		}

		SortedList innerSortedList = new SortedList();

		protected IDictionary Dictionary
		{
			get
			{
				return this.innerSortedList;
			}
		}

		/// <summary>
		/// Count of the items in the list, not how much memory is available.
		/// </summary>
		public virtual int Count
		{
			get
			{
				return Dictionary.Count;
			}
		}

		public virtual void CopyTo(Array array, int index)
		{
			Dictionary.CopyTo(array, index);
		}

		public void Clear()
		{
			Dictionary.Clear();
		}

		public void RemoveAt(int index)
		{
			// The index is the sorted position, so index 0 removes the smallest key, not the first
			// one added.
			InnerSortedList.RemoveAt(index);
		}

		public object SyncRoot
		{
			get
			{
				return Dictionary.SyncRoot;
			}
		}

		public virtual DictionaryEntry[] Entries
		{
			get
			{
				ArrayList list = new ArrayList();
				// Enumeration follows key order, so the array is sorted by key.
				foreach (DictionaryEntry entry in Dictionary)
				{
					list.Add(entry);
				}

				return (DictionaryEntry[])
					list.ToArray(typeof(DictionaryEntry));
			}
			set
			{
				Dictionary.Clear();
				foreach (DictionaryEntry entry in value)
				{
					// A duplicate key in the incoming array makes Add throw, leaving the list
					// cleared and only partly refilled.
					Dictionary.Add(entry.Key, entry.Value);
				}
			}
		}


		public bool ContainsKey(object key)
		{
			return Dictionary.Contains(key);
		}

		public void Add(object key, object value)
		{
			Dictionary.Add(key, value);
		}

		[XmlIgnoreAttribute]
		public virtual ICollection Values
		{
			get
			{
				return Dictionary.Values;
			}
		}

		[XmlIgnoreAttribute]
		public virtual ICollection Keys
		{
			get
			{
				return Dictionary.Keys;
			}
		}
	}
}
