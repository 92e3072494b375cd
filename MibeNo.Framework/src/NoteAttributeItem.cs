/*
 * Attribute carrying free text; ToString prints "Note: " then Text, or only the prefix when Text
 * is null.
 */
namespace MibeNo.Framework
{
	public class NoteAttributeItem : AttributeItem
	{
		public NoteAttributeItem() { }

		private string text;
		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public override string ToString()
		{
			return "Note: " + Text;
		}
	}
}
