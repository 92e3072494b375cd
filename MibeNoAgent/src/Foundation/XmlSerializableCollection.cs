/*
 * Exposes an ArrayList through List, Count, CopyTo, SyncRoot and GetEnumerator, passing each call
 * straight to it.
 */
namespace MibeNo.Foundation
{
	using System;
	using System.Collections;
	using System.Xml.Serialization;

	public class XmlSerializableCollection
	{

		private ArrayList innerArrayList = new ArrayList();

		public IList List
		{
			get
			{
				return innerArrayList;
			}
			set
			{
				// The setter copies the supplied items into a new ArrayList, so later changes to
				// the caller's list do not show here; a null value throws.
				innerArrayList = new ArrayList(value);
			}
		}

		public bool IsSynchronized
		{
			get
			{
				
				// A plain ArrayList, as created here, reports false.
				return innerArrayList.IsSynchronized;
			}
		}

		/// <summary>
		/// Count of the items in the list, not how much memory is available.
		/// </summary>
		public int Count
		{
			get
			{
				return innerArrayList.Count;
			}
		}

		public void CopyTo(System.Array array, int index)
		{
			innerArrayList.CopyTo(array, index);
		}

		public object SyncRoot
		{
			get
			{
				return innerArrayList.SyncRoot;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return innerArrayList.GetEnumerator();
		}
	}
}
