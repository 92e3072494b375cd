using System;
using System.Collections;

namespace MibeNo.Framework
{
	/// <summary>
	/// A Collection for the AttributeItem class.
	/// </summary>
	public class AttributeItemCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Accesses a AttributeItem object in a specific location within the collection.
		/// </summary>
		public AttributeItem this[int index] 
		{
			get
			{
				// Throws ArgumentOutOfRangeException unless index is at least 0 and below Count.
				return (AttributeItem)this.List[index];
			}
			set
			{
				// Null throws ArgumentNullException, and the index must already exist, so this
				// cannot append.
				this.List[index] = value;
			}
		}

		/// <summary>
		/// Determines whether the collection contains a specified AttributeItem object.
		/// </summary>
		/// <param name="value"> The object to locate in the collection. This value can be a null reference (Nothing in Visual Basic).</param>
		/// <returns>true if value is found in the collection; otherwise, false.</returns>
		public bool Contains(AttributeItem value)
		{
			// Matches by Equals, so by reference unless AttributeItem overrides it. A null
			// argument returns false rather than throwing.
			return List.Contains( value );
		}

		/// <summary>
		/// Adds the specified AttributeItem item to the collection.
		/// </summary>
		/// <param name="value">The AttributeItem item to add to the collection.</param>
		public void Add( AttributeItem value )
		{
			// Duplicates are accepted. Null throws ArgumentNullException.
			List.Add( value );
		}

		/// <summary>
		/// Removes the specified AttributeItem item from the collection.
		/// </summary>
		/// <param name="value">The AttributeItem item to remove from the collection.</param>
		public void Remove( AttributeItem value )
		{
			// Removes only the first match and throws ArgumentException if the item is absent, so
			// check Contains first when absence is possible.
			List.Remove( value );
		}

		/// <summary>
		/// Inserts an element into the collection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which the new member should be inserted.</param>
		/// <param name="value">The AttributeItem object to insert. The value can be a null reference (Nothing in Visual Basic).</param>
		public void Insert( int index, AttributeItem value )
		{
			// Index may equal Count to append. Outside 0..Count it throws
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
		/// Returns the zero-based index of the first occurrence of the AttributeItem in the .
		/// </summary>
		/// <param name="value">The object to locate in the . The value can be a null reference (<br/>Nothing in Visual Basic).</param>
		/// <returns>The zero-based index of the first occurrence of value in the System.Collections.CollectionBase.List if found; otherwise, -1.</returns>
		public int IndexOf( AttributeItem value )
		{
			// With duplicates this is the first position.
			return List.IndexOf( value );
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the 
		/// </summary>
		public object SyncRoot
		{
			// Locking this guards only code that also locks it. Calls and enumeration are not
			// synchronized on their own.
			get{ return ((ICollection)List).SyncRoot; }
		}
	}
}
