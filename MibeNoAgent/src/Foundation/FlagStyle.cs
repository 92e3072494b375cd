/*
 * Adds a numeric flag value and an image URL to a display style.
 */
using System.Xml.Serialization;
namespace MibeNo.Foundation
{
  public class FlagStyle : Style
	{
    private int value = 0;
    public int Value
    {
      get { return this.value; }
      set { this.value = value; }
    }

		private string imageUrl;
    public string ImageUrl
    {
      get { return this.imageUrl; }
      set { this.imageUrl = value; }
    }

    #region Constructors
    
    public FlagStyle()
    {
    }

    /// <summary>
    /// The value serves as both DisplayOrder and Value; for example, FlagStyle(-1, "",
    /// "spacer.gif") gives -1 for each.
    /// </summary>
    public FlagStyle(int value, string displayName, string imageUrl)
      : base(value, displayName)
    {
      this.value = value;
      this.DisplayName = displayName;
      this.imageUrl = imageUrl;
    }

    #endregion

  }
}
