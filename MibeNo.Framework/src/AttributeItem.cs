using System;

namespace MibeNo.Framework
{
	/// <summary>
	/// These are generic items in collections that provide some content about the contained object
	/// </summary>
	public class AttributeItem : EntityBase
	{
		/// <summary>
		/// Container and ReferenceId start null, and Modified starts at DateTime.MinValue when no
		/// modification time applies.
		/// </summary>
		public AttributeItem() { }

		//container for the results xml
		private string container = null;
		/// <summary>
		/// Indicates which part of the XML has references
		/// </summary>
		public string Container
		{
			// Together with ReferenceId this locates the annotated object in the results XML; both
			// are plain strings that nothing here checks.
			get { return container; }
			set { container = value; }
		}

		//indicates what the object is that this attribute references
		private string referenceId = null;
		/// <summary>
		/// References the object in the XML this attribute refers to
		/// </summary>
		public string ReferenceId
		{
			get { return referenceId; }
			set { referenceId = value; }
		}

		/// <summary>
		/// Indicates the last modified time for the given reference if relevant
		/// </summary>
		private DateTime modified = DateTime.MinValue;
		/// <summary>
		/// DateTime.MinValue is the default and stands for "no modification time recorded".
		/// </summary>
		public DateTime Modified
		{
			get { return modified; }
			set { modified = value; }
		}
	}
}
