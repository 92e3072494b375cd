using System;

namespace MibeNo.Framework
{
	/// <summary>
	/// All entities (business objects) have these fields. This interface is
	/// then applied to all entity classes.
	/// </summary>
	public interface IEntity
	{
		/// <summary>
		/// Both members are settable, so the id and creation date are not fixed after construction.
		/// </summary>
		string EntityId { get; set; }
		DateTime EntityCreated { get; set; }
	}
}
