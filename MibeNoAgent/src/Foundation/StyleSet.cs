/*
 * An XML-serializable collection of styles with a default entry chosen by index.
 */
using MibeNo.Foundation;
using System.Xml.Serialization;

namespace MibeNo.Foundation
{
  public class StyleSet :
    XmlSerializableCollection
  {
    public StyleSet()
    {
    }

    private string baseDir;
    private int defaultIndex = 0;

    public string BaseDir
    {
      get { return this.baseDir; }
      set { this.baseDir = value; }
    }

    [XmlAttribute()]
    public int DefaultIndex
    {
      get { return this.defaultIndex; }
      set { this.defaultIndex = value; }
    }


    /// <summary>
    /// Null here; subclasses such as FlagStyleSet supply a fallback.
    /// </summary>
    public virtual Style NotFoundStyle 
    {
      get { return null; }
    }

    public virtual Style DefaultStyle 
    {
      get {
        // DefaultIndex 0 picks the first style. The index must lie within the list, so an empty
        // set has no default.
        return (Style)List[this.defaultIndex];
      }
    }
  }
}
