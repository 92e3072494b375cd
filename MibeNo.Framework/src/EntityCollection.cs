using System;
using System.Collections;

namespace MibeNo.Framework
{
	/// <summary>
	/// A Collection for the EntityBase class.
	/// </summary>
	public class EntityCollection: System.Collections.CollectionBase
	{
		/// <summary>
		/// Accesses a EntityBase object in a specific location within the collection.
		/// </summary>
		public EntityBase this[int index] 
		{
			get
			{
				// Throws ArgumentOutOfRangeException unless index is at least 0 and below Count.
				return (EntityBase)this.List[index];
			}
			set
			{
				// Replaces an existing slot only, so it cannot append. A null value throws
				// ArgumentNullException.
				this.List[index] = value;
			}
		}

		/// <summary>
		/// Determines whether the collection contains a specified EntityBase object.
		/// </summary>
		/// <param name="value"> The object to locate in the collection. This value can be a null reference (Nothing in Visual Basic).</param>
		/// <returns>true if value is found in the collection; otherwise, false.</returns>
		public bool Contains(EntityBase value)
		{
			// Uses Equals, so by reference unless EntityBase overrides it. Passing null gives
			// false, not an exception.
			return List.Contains( value );
		}

		/// <summary>
		/// Adds the specified EntityBase item to the collection.
		/// </summary>
		/// <param name="value">The EntityBase item to Add in the collection.</param>
		public void Add( EntityBase value )
		{
			// The same entity may be added more than once. Null throws ArgumentNullException.
			List.Add( value );
		}

		/// <summary>
		/// Removes the specified EntityBase item from the collection.
		/// </summary>
		/// <param name="value">TheEntityBase item to Remove from the entire collection.</param>
		public void Remove( EntityBase value )
		{
			// Only the first match is removed, and an absent item throws ArgumentException.
			List.Remove( value );
		}

		/// <summary>
		/// Inserts an element into the collection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which the new member should be inserted.</param>
		/// <param name="value">The EntityBase object to insert. The value can be a null reference (Nothing in Visual Basic).</param>
		public void Insert( int index, EntityBase value )
		{
			// An index equal to Count appends. Any index beyond 0..Count throws
			// ArgumentOutOfRangeException.
			List.Insert( index, value );
		}

		/// <summary>
		/// Copies the elements of the collection to a specified array, starting at a particular index.
		/// </summary>
		/// <param name="array">The one-dimensional System.Array that is the destination of the elements copied <br/>from the collection. The System.Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo( Array array, int index )
		{
			((ICollection)List).CopyTo( array, index );
		}

		/// <summary>
		/// Returns the zero-based index of the first occurrence of the EntityBase in the .
		/// </summary>
		/// <param name="value">The object to locate in the . The value can be a null reference (<br/>Nothing in Visual Basic).</param>
		/// <returns>The zero-based index of the first occurrence of value in the System.Collections.CollectionBase.List if found; otherwise, -1.</returns>
		public int IndexOf( EntityBase value )
		{
			// Returns the earliest position when duplicates exist.
			return List.IndexOf( value );
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the 
		/// </summary>
		public object SyncRoot
		{
			// Holding this lock protects nothing unless every reader and writer, including
			// enumeration, takes it too.
			get{ return ((ICollection)List).SyncRoot; }
		}
	}
}
