/*
 * Holds settings as plain properties with no checks. DrawingStyle covers colours, font, text, size
 * and drawing flags; RoundedRectangleStyle adds the corner size and padding. DrawingUtils reads
 * these to draw a rounded rectangle, so values set here only take effect on the next draw.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace MibeNo.UI
{
	/// <summary>
	/// Summary description for DrawingStyle.
	/// </summary>
	public class DrawingStyle
	{
    /// <summary>
    /// Fills the whole drawing area, and also fills the shape when ApplyInternalFill is false.
    /// </summary>
    private Color backGroundColor;
    /// <summary>
    /// Fill colour of the shape, used only when ApplyInternalFill is true.
    /// </summary>
    private Color backColor;
    private Color foreColor;
    private Color textColor;
    private Color borderColor;
    /// <summary>
    /// Must be set whenever Text is non-empty, because DrawString throws on a null font.
    /// </summary>
    private Font textFont;
    private string text;
    /// <summary>
    /// Width and Height give the size of the painted area and of the bitmap GetRoundedRectangle
    /// creates, so both must be positive there.
    /// </summary>
    private int width;
    private int height;
    private bool applyGlass=false;

    public Color BackGroundColor
    {
      get { return backGroundColor; }
      set { backGroundColor = value; }
    }

    public Color BackColor 
    {
      get { return backColor; }
      set { backColor = value; }
    }

    public Color ForeColor 
    {
      get { return foreColor; }
      set { foreColor = value; }
    }

    public Color TextColor 
    {
      get { return textColor; }
      set { textColor = value; }
    }

    public Color BorderColor 
    {
      get { return borderColor; }
      set { borderColor = value; }
    }

    public Font TextFont 
    {
      get { return textFont; }
      set { textFont = value; }
    }

    public string Text 
    {
      get { return text; }
      set { text = value; }
    }

    public int Width 
    {
      get { return width; }
      set { width = value; }
    }

    public int Height 
    {
      get { return height; }
      set { height = value; }
    }

    public bool ApplyGlass 
    {
      get { return applyGlass; }
      set { applyGlass = value; }
    }

    private bool applyInternalFill;
    public bool ApplyInternalFill 
    {
      get { return applyInternalFill; }
      set { applyInternalFill = value; }
    }

    /// <summary>
    /// When set, the shape is outlined with a 1-pixel pen in BorderColor.
    /// </summary>
    private bool applyBorder;  
    public bool ApplyBorder 
    {
      get { return applyBorder; }
      set { applyBorder = value; }
    }

    private PixelFormat pixelFormat;
    public PixelFormat PixelFormat 
    {
      get { return pixelFormat; }
      set { pixelFormat = value; }
    }
  }

  public class RoundedRectangleStyle : DrawingStyle 
  {
    /// <summary>
    /// Size of the box each corner arc is drawn in, so the corner radius is half of it; e.g. 10×10
    /// gives 5-pixel rounding.
    /// </summary>
    private Size cornerSize;
    /// <summary>
    /// Gap between the drawing edge and the shape on the left and right, with VertPadding doing the
    /// same at the top and bottom.
    /// </summary>
    private int horizPadding;
    private int vertPadding;
    private SmoothingMode smoothingMode;

    public Size CornerSize 
    {
      get { return cornerSize; }
      set { cornerSize = value; }
    }

    public int HorizPadding 
    {
      get { return horizPadding; }
      set { horizPadding = value; }
    }

    public int VertPadding 
    {
      get { return vertPadding; }
      set { vertPadding = value; }
    }

    public SmoothingMode SmoothingMode 
    {
      get { return smoothingMode; }
      set { smoothingMode = value; }
    }
  }
}
