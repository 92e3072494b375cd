/*
 * A TypeConverter that lets designer serialization recreate an object of the configured type from
 * its public parameterless constructor, by way of an InstanceDescriptor.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace MibeNo.Foundation
{
	public class SimpleObjectConverter : TypeConverter
	{
		private Type _ObjectType;
		
		protected SimpleObjectConverter(Type ObjectType)
		{			
			_ObjectType = ObjectType;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
		{
			if(destinationType == typeof(InstanceDescriptor)) 
				return true;

			return base.CanConvertTo(context, destinationType);
		}
		
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
		{
			// Only values of exactly the configured type qualify. Otherwise, or when no
			// parameterless constructor exists, base.ConvertTo handles the request. Passing
			// isComplete false tells the serializer to still write the object's properties.
			if(destinationType == typeof(InstanceDescriptor) && value.GetType() == _ObjectType) 
			{
				Type t = _ObjectType;
				ConstructorInfo ci = t.GetConstructor(new Type[0]);
				if(ci != null) 
				{
					return new InstanceDescriptor(ci, new object[0], false);
				}
			}
		
			return base.ConvertTo(context, culture, value, destinationType);
		}

	}
}
