using System.Drawing;
using System.Windows.Forms;

namespace MibeNo.UI
{
	/// <summary>
	/// Helpers for converting between drawing types.
	/// </summary>
	public class GraphicsUtils
	{
		/// <summary>
		/// Copies position and size into the float-based rectangle used by drawing calls that take
		/// RectangleF.
		/// </summary>
		public static RectangleF GetRectangleF(Rectangle rect)
		{
			return new RectangleF(new PointF(rect.X, rect.Y), new SizeF(rect.Width, rect.Height));
		}
	}
}
