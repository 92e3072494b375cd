using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace MibeNo.Foundation
{
	/// <summary>
	/// XML serialization without namespaces: an instance writes items of the types it was made for
	/// into an open writer; the static members read and write whole files and streams.
	/// </summary>
	public class Xml
	{
		private static readonly XmlSerializerNamespaces noNamespaces = NoNamespaces();
		private Hashtable serializers = new Hashtable();

		public Xml(params Type[] types)
		{
			// Each serializer knows the other types, so an item may hold items of those types.
			foreach (Type type in types)
			{
				ArrayList others = new ArrayList(types);
				others.Remove(type);
				serializers[type] = new XmlSerializer(type, (Type[]) others.ToArray(typeof(Type)));
			}
		}

		/// <summary>
		/// Writes the item as one element at the writer's position.
		/// </summary>
		public void Serialize(XmlWriter writer, object item)
		{
			XmlSerializer serializer = (XmlSerializer) serializers[item.GetType()];
			if (serializer == null)
			{
				serializer = new XmlSerializer(item.GetType());
				serializers[item.GetType()] = serializer;
			}
			serializer.Serialize(writer, item, noNamespaces);
		}

		private static XmlSerializerNamespaces NoNamespaces()
		{
			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
			ns.Add(String.Empty, String.Empty);
			return ns;
		}

		public static void Serialize(string path, object item)
		{
			Serialize(path, item, item.GetType(), new Type[0]);
		}

		public static void Serialize(string path, object item, Type type, Type[] extraTypes)
		{
			using (XmlTextWriter writer = new XmlTextWriter(path, System.Text.Encoding.UTF8))
			{
				writer.Formatting = Formatting.Indented;
				new XmlSerializer(type, extraTypes).Serialize(writer, item, noNamespaces);
			}
		}

		public static object Deserialize(string path, Type type)
		{
			return Deserialize(path, type, new Type[0]);
		}

		public static object Deserialize(string path, Type type, Type[] extraTypes)
		{
			using (Stream input = File.OpenRead(path))
			{
				return new XmlSerializer(type, extraTypes).Deserialize(input);
			}
		}

		public static object Deserialize(Stream input, Type type)
		{
			return new XmlSerializer(type).Deserialize(input);
		}

		public static object Deserialize(XmlReader reader, Type type)
		{
			return new XmlSerializer(type).Deserialize(reader);
		}
	}
}
