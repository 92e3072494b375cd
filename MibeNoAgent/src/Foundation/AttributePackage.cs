/*
 * Bundles two keyed collections, one of entity collections by container and one of attribute item
 * collections by entity id, each starting empty and replaceable.
 */
namespace MibeNo.Foundation
{
	using MibeNo.Framework;

	public class AttributePackage
	{
		private ContainerEntityCollection entities = new ContainerEntityCollection();
		public ContainerEntityCollection Entities
		{
			get
			{
				return entities;
			}
			set
			{
				entities = value;
			}
		}

		private EntityAttributeCollection attributes = new EntityAttributeCollection();
		public EntityAttributeCollection Attributes
		{
			get
			{
				return attributes;
			}
			set
			{
				attributes = value;
			}
		}
	}
}
