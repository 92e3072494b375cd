/*
 * A read-only DataGrid column that paints an image, taken from an ImageRequested handler, at the
 * left of each cell, followed by a Space-wide gap and then the cell text. Paint asks the handler
 * for an image, passing the cell value and the row object. If no image comes back, it leaves a
 * blank strip DefaultImageWidth wide instead. Either way it shifts the bounds right and hands the
 * rest to the base text painting, or fills it when DrawText is false. Edit does nothing, and row
 * height comes from MinimumHeight.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;


namespace Lanreria.ExtendedDataGrid
{
	/// <summary>
	/// Adding support for images as cell values. Define an eventhandler to return the image for the current cell.
	/// You can setup image layout by the properties
	/// </summary>
	public class ExtendedDataGridImageColumn : DataGridTextBoxColumn
	{
		/// <summary>
		/// The handler receives this column, the bound cell value from GetColumnValueAtRow, and the
		/// whole list item source.List[rowNum]. Returning null selects the blank-strip layout.
		/// </summary>
		public delegate Image ImageRequestedDelegate(object sender,object cellValue,object currentRow);

		// Define the event. 
		public event ImageRequestedDelegate ImageRequested;
		#region Private Fields
		private int _space = 5;
		private int _minimumHeight = 0;
		private int _defaultImageWidth = 0;
		private int _imageHeight = 0;
		private bool _drawText = true;
		#endregion

		#region Constructor
		public ExtendedDataGridImageColumn()
		{

		}
		#endregion

		#region Properties

		public int ImageHeight
		{ 
			get{return _imageHeight;}
			set{_imageHeight = value;}
		}
		[DefaultValue(true)]
		public bool DrawText
		{ 
			get{return _drawText;}
			set{_drawText = value;}
		}
		
		[ DefaultValue(0) ]
		public int MinimumHeight
		{ 
			get{return _minimumHeight;}
			set{_minimumHeight = value;}
		}
		[ DefaultValue(5) ]
		public int Space
		{
			get{return _space;}
			set{_space = value;}
		}
		[ DefaultValue(0) ]
		public int DefaultImageWidth
		{
			get{return _defaultImageWidth;}
			set{_defaultImageWidth = value;}
		}
		#endregion

		#region Overriden methods
		protected override void Edit(System.Windows.Forms.CurrencyManager source,
			int rowNum,
			System.Drawing.Rectangle bounds,
			bool readOnly,
			string instantText,
			bool cellIsVisible)
		{
			// this is a readonly display column so the Edit method does
			// nothing.
		}
		protected override void Paint(Graphics g, 
			Rectangle bounds, 
			System.Windows.Forms.CurrencyManager source,
			int rowNum,
			Brush backBrush, 
			Brush foreBrush,
			bool alignToRight)
		{

			Image img = null;
			// With no subscriber, img stays null, so every cell takes the blank-strip path.
			if (ImageRequested != null)
				img = ImageRequested(this,GetColumnValueAtRow(source,rowNum), source.List[rowNum]);

			if (img == null)
			{
				// Example: with DefaultImageWidth 0 and Space 5, the strip is empty and the text
				// starts 5 pixels right of the cell's left edge.
				Rectangle ImgBounds = new Rectangle(bounds.X, bounds.Y, DefaultImageWidth, bounds.Height); 
				g.FillRectangle(backBrush,ImgBounds);

				Rectangle sp = new Rectangle(bounds.X + DefaultImageWidth, bounds.Y, Space, bounds.Height);
				g.FillRectangle(backBrush,sp);
				bounds.X = bounds.X + ImgBounds.Width + Space;

				bounds.Width = bounds.Width - ImgBounds.Width;

				if (DrawText)
				{
					base.Paint(g,bounds,source,rowNum, backBrush, foreBrush, alignToRight);
				}
				else
				{
					g.FillRectangle(backBrush,bounds.X,bounds.Y,bounds.Width,bounds.Height);
				}
				return;
			}

			Rectangle imgBounds;
			// A positive ImageHeight draws the image into a rectangle of that height at the top of
			// the cell, with DrawImage scaling it to fit. Otherwise the image is stretched to the
			// full cell height. The width is always the image's own width.
			if (ImageHeight > 0)
			{
				imgBounds = new Rectangle(bounds.X, bounds.Y, img.Size.Width, ImageHeight);
				g.FillRectangle(backBrush,imgBounds);
				g.DrawImage(img,imgBounds);

				// The image rectangle covers only the top ImageHeight pixels, so the part below it
				// is painted with the back brush across the whole cell width.
				if (ImageHeight < bounds.Height)
				{
					Rectangle img2Bounds = new Rectangle(bounds.X, bounds.Y + ImageHeight, bounds.Width, bounds.Height - ImageHeight);
					g.FillRectangle(backBrush,img2Bounds);
				}
			}
			else
			{
				imgBounds = new Rectangle(bounds.X, bounds.Y, img.Size.Width, bounds.Height);
				g.FillRectangle(backBrush,imgBounds);
				g.DrawImage(img,imgBounds);
			}
			
			// Example: with bounds.X 100, a 16-pixel-wide image and Space 5, the gap spans 116 to
			// 121 and the text bounds start at 121.
			Rectangle spBounds = new Rectangle(bounds.X + img.Size.Width, bounds.Y, Space, bounds.Height);
			g.FillRectangle(backBrush,spBounds);

			bounds.X = bounds.X + imgBounds.Width + Space;

			bounds.Width = bounds.Width - imgBounds.Width;

			if (DrawText)
			{
				base.Paint(g,bounds,source,rowNum, backBrush, foreBrush, alignToRight);
			}
			else
			{
				g.FillRectangle(backBrush,bounds.X,bounds.Y,bounds.Width,bounds.Height);
			}
		}

		//Should be possible to set minimumheight from code
		protected override int GetMinimumHeight()
		{
			// The DataGrid uses this value as the minimum row height for the column; the default
			// of 0 imposes no extra height.
			return MinimumHeight;
		}

		#endregion
	}
}
