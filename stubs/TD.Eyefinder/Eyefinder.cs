// Stand-in for the outside navigation-bar library TD.Eyefinder, which no package registry serves.
// Written from how this project's forms use it: a NavigationBar that holds NavigationPanes (header with the
// selected pane's name, one button per pane, the selected pane shown between them) and a HeaderControl strip.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace TD.Eyefinder
{
	/// <summary>A pane of a NavigationBar: a panel whose Text and SmallImage label its button.</summary>
	public class NavigationPane : Panel
	{
		private Image smallImage;

		public Image SmallImage
		{
			get { return smallImage; }
			set { smallImage = value; if (Parent != null) Parent.Invalidate(); }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (Parent != null) Parent.Invalidate();
		}
	}

	/// <summary>A bar of panes: the header names the selected pane, the buttons at the bottom select one.</summary>
	public class NavigationBar : Control
	{
		private NavigationPane selected;
		private int showPanes = 5;
		private bool drawActionsButton = true;
		private Font headerFont = new Font(DefaultFont.FontFamily, 12F, FontStyle.Bold);
		private Font paneFont = new Font(DefaultFont, FontStyle.Bold);

		public event EventHandler SelectedPaneChanged;

		public NavigationBar()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		/// <summary>The panes in button order (by TabIndex, then as added).</summary>
		public IList<NavigationPane> Panes
		{
			get { return Controls.OfType<NavigationPane>().OrderBy(p => p.TabIndex).ToList().AsReadOnly(); }
		}

		public NavigationPane SelectedPane
		{
			get { return selected; }
			set
			{
				if (selected == value) return;
				selected = value;
				Changed();
				OnSelectedPaneChanged(EventArgs.Empty);
			}
		}

		/// <summary>How many panes get a full-width button; the others sit as small images in the bottom strip.</summary>
		public int ShowPanes { get { return showPanes; } set { showPanes = Math.Max(0, value); Changed(); } }

		/// <summary>Whether the bottom strip has a button whose menu lists every pane.</summary>
		public bool DrawActionsButton { get { return drawActionsButton; } set { drawActionsButton = value; Changed(); } }

		public Font HeaderFont { get { return headerFont; } set { if (value != null) headerFont = value; Changed(); } }

		public Font PaneFont { get { return paneFont; } set { if (value != null) paneFont = value; Changed(); } }

		protected virtual void OnSelectedPaneChanged(EventArgs e)
		{
			EventHandler h = SelectedPaneChanged;
			if (h != null) h(this, e);
		}

		private NavigationPane Shown
		{
			get { return selected != null && selected.Parent == this ? selected : Panes.FirstOrDefault(); }
		}

		private int ButtonHeight { get { return Math.Max(paneFont.Height, 16) + 12; } }

		private int HeaderHeight { get { return headerFont.Height + 8; } }

		private void Changed()
		{
			PerformLayout();
			Invalidate();
		}

		// Where everything sits: header on top, full buttons at the bottom, below them the strip of the rest.
		private List<KeyValuePair<NavigationPane, Rectangle>> Arrange(out Rectangle content, out Rectangle actions)
		{
			IList<NavigationPane> panes = Panes;
			List<KeyValuePair<NavigationPane, Rectangle>> list = new List<KeyValuePair<NavigationPane, Rectangle>>();
			Rectangle r = ClientRectangle;
			int bh = ButtonHeight, big = Math.Min(showPanes, panes.Count);
			int y = r.Bottom - (panes.Count > big || drawActionsButton ? bh : 0);
			actions = drawActionsButton ? new Rectangle(r.Right - bh, y, bh, bh) : Rectangle.Empty;
			int x = r.Right - actions.Width - (panes.Count - big) * bh;
			for (int i = big; i < panes.Count; i++, x += bh)
				list.Add(new KeyValuePair<NavigationPane, Rectangle>(panes[i], new Rectangle(x, y, bh, bh)));
			for (int i = big - 1; i >= 0; i--)
			{
				y -= bh;
				list.Insert(0, new KeyValuePair<NavigationPane, Rectangle>(panes[i], new Rectangle(r.X, y, r.Width, bh)));
			}
			content = Rectangle.FromLTRB(r.X, r.Y + HeaderHeight, r.Right, Math.Max(r.Y + HeaderHeight, y - 4));
			return list;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			// The bar places its panes itself: only the selected one shows, filling the space between header and buttons.
			Rectangle content, actions;
			Arrange(out content, out actions);
			NavigationPane shown = Shown;
			foreach (NavigationPane p in Panes)
			{
				if (p == shown) p.Bounds = content;
				p.Visible = p == shown;
			}
			Invalidate();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			Changed();
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			if (e.Control == selected) selected = null;
			base.OnControlRemoved(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Width <= 0 || Height <= 0) return;
			Graphics g = e.Graphics;
			Rectangle content, actions;
			List<KeyValuePair<NavigationPane, Rectangle>> buttons = Arrange(out content, out actions);
			NavigationPane shown = Shown;
			Painter.Header(g, new Rectangle(0, 0, Width, HeaderHeight), shown != null ? shown.Text : Text, headerFont, Enabled);
			Painter.Fill(g, new Rectangle(0, content.Bottom, Width, 4), Color.FromArgb(89, 135, 214), Color.FromArgb(3, 56, 147));
			Painter.Fill(g, Rectangle.FromLTRB(0, content.Bottom + 4, Width, Height), Color.FromArgb(214, 232, 255), Color.FromArgb(141, 178, 227));
			foreach (KeyValuePair<NavigationPane, Rectangle> b in buttons)
			{
				Rectangle r = b.Value;
				bool on = b.Key == shown;
				Painter.Fill(g, r, on ? Color.FromArgb(255, 223, 154) : Color.FromArgb(214, 232, 255), on ? Color.FromArgb(255, 166, 76) : Color.FromArgb(141, 178, 227));
				g.DrawLine(SystemPens.ControlDark, r.Left, r.Top, r.Right, r.Top);
				bool full = r.Width > r.Height;
				Rectangle img = new Rectangle(full ? r.X + 8 : r.X + (r.Width - 16) / 2, r.Y + (r.Height - 16) / 2, 16, 16);
				if (b.Key.SmallImage != null) g.DrawImage(b.Key.SmallImage, img);
				else if (!full) TextRenderer.DrawText(g, b.Key.Text.Length > 0 ? b.Key.Text.Substring(0, 1) : "?", paneFont, r, ForeColor);
				if (full)
					TextRenderer.DrawText(g, b.Key.Text, paneFont, Rectangle.FromLTRB(img.Right + 6, r.Top, r.Right - 4, r.Bottom),
						Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
			}
			if (drawActionsButton) TextRenderer.DrawText(g, "\u00bb", paneFont, actions, ForeColor);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button != MouseButtons.Left) return;
			Rectangle content, actions;
			foreach (KeyValuePair<NavigationPane, Rectangle> b in Arrange(out content, out actions))
				if (b.Value.Contains(e.Location))
				{
					SelectedPane = b.Key;
					return;
				}
			if (!actions.Contains(e.Location)) return;
			ContextMenu menu = new ContextMenu();
			foreach (NavigationPane p in Panes)
			{
				NavigationPane pane = p;
				menu.MenuItems.Add(new MenuItem(p.Text, delegate { SelectedPane = pane; }) { Checked = p == Shown });
			}
			menu.Show(this, e.Location);
		}
	}

	/// <summary>A title strip that draws its Text in HeaderFont over a gradient.</summary>
	public class HeaderControl : Panel
	{
		private Font headerFont = new Font(DefaultFont.FontFamily, 12F, FontStyle.Bold);

		public HeaderControl()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		public Font HeaderFont { get { return headerFont; } set { if (value != null) headerFont = value; Invalidate(); } }

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Width > 0 && Height > 0) Painter.Header(e.Graphics, ClientRectangle, Text, headerFont, Enabled);
		}
	}

	internal static class Painter
	{
		public static void Fill(Graphics g, Rectangle r, Color top, Color bottom)
		{
			if (r.Width <= 0 || r.Height <= 0) return;
			using (LinearGradientBrush brush = new LinearGradientBrush(r, top, bottom, LinearGradientMode.Vertical))
				g.FillRectangle(brush, r);
		}

		public static void Header(Graphics g, Rectangle r, string text, Font font, bool enabled)
		{
			Fill(g, r, Color.FromArgb(89, 135, 214), Color.FromArgb(3, 56, 147));
			TextRenderer.DrawText(g, text, font, Rectangle.FromLTRB(r.Left + 4, r.Top, r.Right - 2, r.Bottom),
				enabled ? Color.White : SystemColors.InactiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
		}
	}
}
