/*
 * Keeps an ordered list of HostAuditRequest items on top of CollectionBase. Each typed member
 * forwards to the base List, so callers get typed adding, lookup, insertion and removal without
 * casting.
 */
using System;
using System.Collections;

namespace MibeNo.Foundation
{

	public class HostAuditRequestCollection : CollectionBase
	{

		public HostAuditRequest this[int index]
		{
			get
			{
				// The cast holds because the typed members here only accept HostAuditRequest
				// values.
				return (HostAuditRequest) List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		public bool Contains(HostAuditRequest value)
		{
			return List.Contains(value);
		}

		public void Add(HostAuditRequest value)
		{
			List.Add(value);
		}

		public void Remove(HostAuditRequest value)
		{
			List.Remove(value);
		}

		public void Insert(int index, HostAuditRequest value)
		{
			List.Insert(index, value);
		}

		public void CopyTo(Array array, int index)
		{
			List.CopyTo(array, index);
		}

		public int IndexOf(HostAuditRequest value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Returns the list's lock object, so callers that share this collection across threads can
		/// lock on it.
		/// </summary>
		public object SyncRoot
		{
			get
			{
				return List.SyncRoot;
			}
		}

	}

}
