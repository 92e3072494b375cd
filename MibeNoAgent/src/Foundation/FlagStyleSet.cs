/*
 * A typed set of flag styles whose lookup miss falls back to a fixed blank style.
 */
using System.Xml.Serialization;

namespace MibeNo.Foundation
{
  public class FlagStyleSet : StyleSet
	{
    public FlagStyleSet()
    {
    }

    /// <summary>
    /// Order and value -1 with an empty name and a spacer image; there is one instance per set.
    /// </summary>
    private FlagStyle notFoundFlagStyle = new FlagStyle(-1, string.Empty, "spacer.gif");
    public override Style NotFoundStyle 
    {
      get { return this.notFoundFlagStyle; }
    }

    public FlagStyle this[int index] 
    {
      get { return ((FlagStyle)(List[index])); }
      set { List[index] = value; }
    }

    public void Add(FlagStyle value) 
    {
      List.Add(value);
    }
  }
}
