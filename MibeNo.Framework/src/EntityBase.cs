using System;
using System.Xml.Serialization;

namespace MibeNo.Framework
{
	/// <summary>
	/// Summary description for EntityBase.
	/// </summary>
	public abstract class EntityBase : IEntity
	{
		/// <summary>
		/// Each new instance gets a fresh GUID and a UTC creation time from the field initializers,
		/// so two default-constructed entities never compare equal.
		/// </summary>
		public EntityBase() { }

		//entityID serves as a unique identifier for all items represented through
		//the common EntityBase object.
		private string entityId = Guid.NewGuid().ToString();
		/// <summary>
		/// Uniquely identifies an entity in the overall results
		/// Can impose order
		/// Primary Key
		/// </summary>
		[XmlAttribute("uid")]
		public virtual string EntityId
		{
			// The setter lets deserialization restore the stored identifier; Equals and
			// GetHashCode follow whatever value is set here.
			get { return entityId; }
			set { entityId = value; }
		}

		//the timestamp of creation, aids in inferring order of data
		private DateTime entityCreated = DateTime.UtcNow;
		/// <summary>
		/// The data imposed creation order of the entity
		/// </summary>
		[XmlAttribute("created")]
		public virtual DateTime EntityCreated
		{
			get { return entityCreated; }
			set { entityCreated = value; }
		}

		/// <summary>
		/// Returns an entity as unique by its ID
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hash code and Equals both depend only on entityId, so changing EntityId while the
			// entity sits in a hashed collection makes it unfindable there.
			return entityId.GetHashCode();
		}

		/// <summary>
		/// Compares two entities by EntityID
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Any EntityBase subclass with the same id compares equal, even when the two objects
			// are of different derived types.
			EntityBase eb = obj as EntityBase;
			if (eb == null) return false;
			return this.entityId == eb.entityId;
		}

	}
}
