/*
 * Declares an empty Preferences class whose only member is a public parameterless constructor.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace MibeNo
{
	public class Preferences
	{
		public Preferences()
		{
		}
	}
}
