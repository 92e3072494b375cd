/*
 * Maps container names to EntityCollection values in the base class's sorted list, so keys stay
 * ordered; Add throws on a duplicate container, while the indexer setter overwrites.
 */
namespace MibeNo.Foundation
{
	using System;
	using System.Xml.Serialization;
	using MibeNo.Framework;

	public class ContainerEntityCollection : XmlSerializableDictionary
	{

		public void Add(string container, EntityCollection value)
		{
			Dictionary.Add(container, value);
		}

		public EntityCollection this[string container]
		{
			get
			{
				// A missing container yields null, because the SortedList indexer returns null
				// instead of throwing.
				return (EntityCollection) Dictionary[container];
			}
			set
			{
				Dictionary[container] = value;
			}
		}


		public void Remove(string container)
		{
			Dictionary.Remove(container);
		}


		public bool Contains(string container)
		{
			return Dictionary.Contains(container);
		}
	}
}
