/*
 * Maps entity ids to AttributeItemCollection values in the base class's sorted list, so keys stay
 * ordered; Add throws on a duplicate id, while the indexer setter overwrites.
 */
namespace MibeNo.Foundation
{
	using System;
	using System.Xml.Serialization;
	using MibeNo.Framework;

	public class EntityAttributeCollection : XmlSerializableDictionary
	{

		public void Add(string entityId, AttributeItemCollection value)
		{
			Dictionary.Add(entityId, value);
		}

		public AttributeItemCollection this[string entityId]
		{
			get
			{
				// A missing entity id yields null, because the SortedList indexer returns null
				// instead of throwing.
				return (AttributeItemCollection) Dictionary[entityId];
			}
			set
			{
				Dictionary[entityId] = value;
			}
		}


		public void Remove(string entityId)
		{
			Dictionary.Remove(entityId);
		}


		public bool Contains(string entityId)
		{
			return Dictionary.Contains(entityId);
		}
	}
}
