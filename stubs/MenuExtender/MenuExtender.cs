// Stand-in for the outside MenuExtender component, which no package registry serves.
// Written from how this project's viewers use it: an extender provider that gives each MenuItem an ImageIndex
// into its ImageList and, where ExtEnable is set, draws the item itself (image beside the text, in the menu font,
// greyed when the item is disabled, highlighted when selected).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MenuExtender
{
	[ProvideProperty("ImageIndex", typeof(MenuItem))]
	[ProvideProperty("ExtEnable", typeof(MenuItem))]
	public class MenuExtender : Component, IExtenderProvider
	{
		private readonly Dictionary<MenuItem, int> images = new Dictionary<MenuItem, int>();
		private readonly HashSet<MenuItem> drawn = new HashSet<MenuItem>();
		private bool systemFont = true;

		public MenuExtender()
		{
		}

		public MenuExtender(IContainer container) : this()
		{
			if (container != null) container.Add(this);
		}

		public ImageList ImageList { get; set; }

		/// <summary>The font of drawn items when SystemFont is false.</summary>
		public Font Font { get; set; }

		/// <summary>Whether drawn items use the system's menu font.</summary>
		public bool SystemFont { get { return systemFont; } set { systemFont = value; } }

		public bool CanExtend(object extendee)
		{
			return extendee is MenuItem;
		}

		public int GetImageIndex(MenuItem item)
		{
			int index;
			return images.TryGetValue(item, out index) ? index : -1;
		}

		public void SetImageIndex(MenuItem item, int index)
		{
			images[item] = index;
		}

		/// <summary>Whether this extender draws the item (owner-drawn, with its image).</summary>
		public bool GetExtEnable(MenuItem item)
		{
			return drawn.Contains(item);
		}

		public void SetExtEnable(MenuItem item, bool value)
		{
			if (value == drawn.Contains(item)) return;
			if (value)
			{
				drawn.Add(item);
				item.MeasureItem += MeasureItem;
				item.DrawItem += DrawItem;
			}
			else
			{
				drawn.Remove(item);
				item.MeasureItem -= MeasureItem;
				item.DrawItem -= DrawItem;
			}
			item.OwnerDraw = value;
		}

		private Font MenuFont
		{
			get { return systemFont || Font == null ? SystemInformation.MenuFont : Font; }
		}

		private Size ImageSize
		{
			get { return ImageList != null ? ImageList.ImageSize : new Size(16, 16); }
		}

		private static string ShortcutText(MenuItem item)
		{
			return item.ShowShortcut && item.Shortcut != Shortcut.None
				? TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)item.Shortcut) : "";
		}

		private void MeasureItem(object sender, MeasureItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			if (item.Text == "-")
			{
				e.ItemHeight = 8;
				return;
			}
			Size text = TextRenderer.MeasureText(item.Text + "     " + ShortcutText(item), MenuFont);
			e.ItemWidth = ImageSize.Width + 12 + text.Width;
			e.ItemHeight = Math.Max(ImageSize.Height + 4, text.Height + 4);
		}

		private void DrawItem(object sender, DrawItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			Graphics g = e.Graphics;
			Rectangle r = e.Bounds;
			bool selected = (e.State & DrawItemState.Selected) != 0 && item.Enabled;
			g.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Menu, r);
			if (item.Text == "-")
			{
				int y = r.Top + r.Height / 2;
				g.DrawLine(SystemPens.ControlDark, r.Left + 2, y, r.Right - 2, y);
				return;
			}
			Size size = ImageSize;
			Rectangle box = new Rectangle(r.Left + 2, r.Top + (r.Height - size.Height) / 2, size.Width, size.Height);
			int index = GetImageIndex(item);
			if (ImageList != null && index >= 0 && index < ImageList.Images.Count)
			{
				if (item.Enabled) ImageList.Draw(g, box.Location, index);
				else ControlPaint.DrawImageDisabled(g, ImageList.Images[index], box.X, box.Y, SystemColors.Menu);
			}
			else if (item.Checked)
				ControlPaint.DrawMenuGlyph(g, box, MenuGlyph.Checkmark);
			Color color = !item.Enabled ? SystemColors.GrayText : selected ? SystemColors.HighlightText : SystemColors.MenuText;
			Rectangle text = Rectangle.FromLTRB(box.Right + 8, r.Top, r.Right - 4, r.Bottom);
			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
			TextRenderer.DrawText(g, item.Text, MenuFont, text, color, flags | TextFormatFlags.Left);
			TextRenderer.DrawText(g, ShortcutText(item), MenuFont, text, color, flags | TextFormatFlags.Right);
		}
	}
}
