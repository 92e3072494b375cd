/*
 * Paints each tab of a standard tab control itself: turning on OwnerDrawFixed makes the control
 * call OnDrawItem once per tab. That call fills the tab's rectangle with one of two colours, adds
 * a border when asked and writes the caption over it. Each colour and border property redraws the
 * control when set.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MibeNo.UI
{
	/// <summary>
	/// A tab control that draws its tabs flat: the selected one in SelectedTabColor, the others in
	/// NonSelectedTabsColor, on BackgroundColor.
	/// </summary>
	public class FlatTabControl : TabControl
	{
		private Color backgroundColor = SystemColors.Control;
		private Color selectedTabColor = SystemColors.Window;
		private Color nonSelectedTabsColor = SystemColors.Control;
		private BorderStyle borderStyle = BorderStyle.None;

		public FlatTabControl()
		{
			// Without an owner-draw mode OnDrawItem is never called and the tabs keep their system
			// look.
			DrawMode = TabDrawMode.OwnerDrawFixed;
		}

		public Color BackgroundColor { get { return backgroundColor; } set { backgroundColor = value; Invalidate(); } }
		public Color SelectedTabColor { get { return selectedTabColor; } set { selectedTabColor = value; Invalidate(); } }
		public Color NonSelectedTabsColor { get { return nonSelectedTabsColor; } set { nonSelectedTabsColor = value; Invalidate(); } }
		public BorderStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			Rectangle bounds = GetTabRect(e.Index);
			bool selected = e.Index == SelectedIndex;
			using (Brush back = new SolidBrush(selected ? selectedTabColor : nonSelectedTabsColor))
			{
				e.Graphics.FillRectangle(back, bounds);
			}
			if (borderStyle != BorderStyle.None)
			{
				ControlPaint.DrawBorder(e.Graphics, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			}
			// The selected caption takes the inverse of its fill colour, so a white fill
			// (255,255,255) gives black text (0,0,0).
			TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, bounds,
				selected ? ColorUtils.Invert(selectedTabColor) : ForeColor);
		}
	}
}
