/*
 * Base display style with an order and a name, both serialized as XML attributes.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

namespace MibeNo.Foundation
{
	public class Style
	{
    private int displayOrder;

    [XmlAttribute()]
    public int DisplayOrder
    {
      get { return displayOrder; }
      set { displayOrder = value; }
    }
    
    private string displayName;

    [XmlAttribute()]
    public string DisplayName
    {
      get { return displayName; }
      set { displayName = value; }
    }

    #region Constructors
    
    public Style()
    {
    }

    /// <summary>
    /// Assigns through the properties, so subclass constructors that chain here get both values
    /// set.
    /// </summary>
    public Style(int displayOrder, string displayName)
    {
      DisplayOrder = displayOrder;
      DisplayName = displayName;
    }

    #endregion
	}
}
