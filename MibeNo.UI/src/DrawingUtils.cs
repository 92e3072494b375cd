/*
 * Draws a rounded, optionally bordered and labelled box as described by a RoundedRectangleStyle.
 * DrawRoundedRectangle first paints the whole Width×Height area in BackGroundColor. It then builds
 * one path from four quarter-circle corner arcs and a middle rectangle, fills it, optionally
 * outlines it, and centers the text in the middle rectangle. GetRoundedRectangle creates a 32-bit
 * ARGB bitmap of the style's size and runs the same drawing into it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace MibeNo.UI
{
	/// <summary>
	/// Summary description for DrawingUtils.
	/// </summary>
	public class DrawingUtils
	{
    public static void DrawRoundedRectangle(Graphics g, RoundedRectangleStyle style) 
    {
      int width=style.Width;
      int height=style.Height;

      // Left edge of the right-hand and bottom corner boxes; e.g. Width 100, HorizPadding 2,
      // CornerSize.Width 10 gives 100-(2+10)=88, so the right corners span x 88..98 and leave 2 px
      // on the right.
      int width2=Convert.ToInt32(width-(style.HorizPadding+style.CornerSize.Width));
      int height2=Convert.ToInt32(height-(style.VertPadding+style.CornerSize.Height));
			
      // Each AddArc sweeps this many degrees, so every corner is a quarter of the ellipse
      // inscribed in its corner box.
      float angle=90.0F;

      // This is set on the caller's Graphics and stays set after the method returns.
      g.SmoothingMode=SmoothingMode.AntiAlias;

      Rectangle outerRect=new Rectangle(0,0,width,height);
      SolidBrush sb=new SolidBrush(style.BackGroundColor);
      // Filling the full area first means the pixels outside the rounded corners end up in
      // BackGroundColor.
      g.FillRectangle(sb,outerRect);
      sb.Dispose();

      // r0..r3 are the top-left, top-right, bottom-left and bottom-right corner boxes, each
      // CornerSize in size.
      Rectangle r0=new Rectangle(style.HorizPadding,style.VertPadding,style.CornerSize.Width,style.CornerSize.Height);
      Rectangle r1=new Rectangle(width2,style.VertPadding,style.CornerSize.Width,style.CornerSize.Height);
      Rectangle r2=new Rectangle(style.HorizPadding,height2,style.CornerSize.Width,style.CornerSize.Height);
      Rectangle r3=new Rectangle(width2,height2,style.CornerSize.Width,style.CornerSize.Height);
      // r4 is the middle body of the shape and is also the layout box for the text; e.g. Height
      // 30, VertPadding 2 and corner height 10 give height2 18 and an r4 height of 16.
      Rectangle r4=new Rectangle(style.HorizPadding,style.CornerSize.Width,style.HorizPadding+width2,height2-style.VertPadding);
      GraphicsPath pth = new GraphicsPath();
      // GDI+ measures angles clockwise from the positive x axis, so start angles 180, 270, 90 and
      // 360 pick the top-left, top-right, bottom-left and bottom-right quarters.
      pth.AddArc(r0,180.0F,angle);
      pth.AddArc(r1,270.0F,angle);
      pth.AddRectangle(r4);
      pth.AddArc(r2,90.0F,angle);
      pth.AddArc(r3,360.0F,angle);

      Color c;
      // Without ApplyInternalFill the shape is filled with the background colour, so only the
      // border, if applied, sets it apart.
      if (style.ApplyInternalFill) 
      {
        c=style.BackColor;
      } 
      else 
      {
        c=style.BackGroundColor;
      }

      sb=new SolidBrush(c);
      // Closes the open arc figures so the fill and outline treat each one as a closed shape.
      pth.CloseAllFigures();

      g.FillPath(sb,pth);
      sb.Dispose();

      if (style.ApplyBorder) 
      {
        Pen p=new Pen(style.BorderColor,1);
        // p2 uses the fill colour; the two lines below repaint the top and bottom edges of r4 that
        // DrawPath outlined, so those edges do not show as lines across the body.
        Pen p2=new Pen(c,1);
        g.DrawPath(p,pth);
        g.DrawLine(p2,r4.Left+1,r4.Top,r4.Width+(style.HorizPadding-1),r4.Top);
        g.DrawLine(p2,r4.Left+1,r4.Bottom,r4.Width+(style.HorizPadding-1),r4.Bottom);
        p2.Dispose();
        p.Dispose();
      }

      // Text is drawn only when it is non-null and non-empty; TextFont is read only in that case.
      if (style.Text!=null && style.Text.Length > 0) 
      {

        SolidBrush textBrush=new SolidBrush(style.TextColor);
        StringFormat sf=new StringFormat();
        sf.Alignment= StringAlignment.Center;
        // Text is centered both ways in r4 and cut with an ellipsis when it does not fit.
        sf.Trimming= StringTrimming.EllipsisCharacter;
        sf.LineAlignment= StringAlignment.Center;
        g.TextRenderingHint=System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
        g.DrawString(style.Text,style.TextFont,textBrush,r4,sf);
        textBrush.Dispose();
        sf.Dispose();
      }
    }

    public static Bitmap GetRoundedRectangle(RoundedRectangleStyle style) 
    {
      // The caller owns the returned bitmap and must dispose it; a zero Width or Height makes the
      // Bitmap constructor throw ArgumentException.
      Bitmap bmp=new Bitmap(style.Width,style.Height,PixelFormat.Format32bppArgb);
      using (Graphics g=Graphics.FromImage(bmp)) 
      {
        DrawRoundedRectangle(g,style);
      }
      
      return bmp;
    }
	}
}
