using System;
using MibeNo.Foundation;
using log4net;

namespace MibeNo.Foundation
{
	/// <summary>
	/// Represents a collection of User objects.
	/// </summary>
	/// <remarks>
	/// The <see cref="UserCollection"/> class that contains
	/// instances of the <see cref="User"/> object.
	/// </remarks>
	public class UserCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Represents the <see cref="UserCollection"/> member instance by index.
		/// </summary>
		/// <returns>A instance of <see cref="User"/>.</returns>
		public User this[int index]
		{
			get
			{
				// The cast throws InvalidCastException if the slot holds something other than a
				// User, since CollectionBase's List accepts any object through its non-generic
				// interface.
				return (User)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		/// <summary>
		/// Determines if the specified System.Object exists in the collection.
		/// </summary>
		/// <remarks>
		/// Uses the System.Object's Equals method to compare
		/// objects in the collection.
		/// </remarks>
		/// <param name="value">The specified System.Object to look for.</param>
		/// <returns>A value indicating whether the specified System.Object was found in the collection.</returns>
		public bool Contains(User value)
		{
			// Matching uses User.Equals, so this finds the same instance unless User overrides
			// Equals; ContainsUser is the lookup by name.
			return List.Contains(value);
		}

		/// <summary>
		/// Adds a <see cref="User"/> to the end of the <see cref="UserCollection"/>.
		/// </summary>
		/// <param name="value">The <see cref="User"/> to insert.</param>
		public void Add(User value)
		{
			List.Add(value);
		}
		
		/// <summary>
		/// Removes the specified <see cref="User"/> from the <see cref="UserCollection"/>.
		/// </summary>
		/// <remarks>
		/// The <see cref="UserCollection"/> object uses the object's Equals
		/// method to test for equality.
		/// </remarks>
		/// <param name="value">The <see cref="User"/> to remove.</param>
		public void Remove(User value)
		{
			// Only the first equal entry is removed; a value not in the collection is ignored
			// without error.
			List.Remove(value);
		}
		
		/// <summary>
		/// Inserts a <see cref="User"/> at a specified index in the <see cref="UserCollection"/>.
		/// </summary>
		/// <param name="index">The specified index.</param>
		/// <param name="value"><see cref="User"/> to insert.</param>
		public void Insert(int index,User value)
		{
			// Index may equal Count to append; anything outside 0..Count throws
			// ArgumentOutOfRangeException.
			List.Insert(index, value);
		}
		
		/// <summary>
		/// Copies the entire <see cref="UserCollection"/> to a compatible
		/// one-dimensional <see cref="System.Array"/>, starting at the specified
		/// index of the target array.
		/// </summary>
		/// <param name="array">The one-dimensional <see cref="System.Array"/> that is the destination of the elements copied from <see cref="UserCollection"/>.</param>
		/// <param name="index">The <see cref="System.Array"/> index at which copying begins.</param>
		public void CopyTo(System.Array array, int index)
		{
			((System.Collections.ICollection)List).CopyTo(array, index);
		}

		/// <summary>
		/// Returns an index to the specified object.
		/// </summary>
		/// <param name="value">The User to look for.</param>
		/// <returns>An index to the specified object.</returns>
		public int IndexOf(User value)
		{
			// Returns -1 when no equal entry exists.
			return (List.IndexOf(value));
		}

		/// <summary>
		/// Object to syncronize method access.
		/// </summary>
		public object SyncRoot
		{
			get
			{ 
				// Callers that lock on this share one lock object for the whole list, but the
				// collection itself takes no lock.
				return ((System.Collections.ICollection)List).SyncRoot; 
			}
		}

		/// <summary>
		/// Returns true if the collection contains a user with the specified username.
		/// </summary>
		/// <param name="username">The username to look for.</param>
		/// <returns>True if the collection contains a matching user</returns>
		public bool ContainsUser(string username)
		{
			// Search for a user in the collection
			User user = this[username];

			// If the user was found
			if (user != null)
			{
				// return true
				return (true);
			}
			else
			{
				// return false
				return (false);
			}
		}

		/// <summary>
		/// Retrieves a user from the collection by username
		/// </summary>
		/// <param name="username">The username of the user to find</param>
		/// <returns>The matching user</returns>
		public User this[string username]
		{
			// Linear scan that returns the first user whose Username equals the argument, so with
			// duplicate names the earliest one wins. Comparison is ordinal and case-sensitive; a
			// null username matches a user whose Username is null. An empty collection or no match
			// gives null rather than throwing.
			get
			{
				// Iterate the collection
				foreach (User user in this)
				{
					// If the username matches
					if (user.Username == username)
					{
						// return the user
						return (user);
					}
				}

				// No match, return null
				return (null);
			}
		}
	}
}
