// Stand-in for the outside toolbar and menu library TD.SandBar: the items that its toolbars and
// menus hold (buttons, labels, combo boxes, menus, menu entries), built on Windows Forms ToolStrip
// items. Each item keeps one ToolStripItem that shows its text, image and tooltip; a click raises
// Activate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
	/// <summary>Arguments of MenuItemBase.BeforePopup, raised just before a menu opens.</summary>
	public class MenuPopupEventArgs : EventArgs
	{
	}

	/// <summary>Space around a control item; a change shows at once as the item's margin.</summary>
	public class ItemPadding
	{
		private readonly ToolStripItem item;
		internal ItemPadding(ToolStripItem item) { this.item = item; }
		public int Left { get { return item.Margin.Left; } set { Set(value, Top, Right, Bottom); } }
		public int Top { get { return item.Margin.Top; } set { Set(Left, value, Right, Bottom); } }
		public int Right { get { return item.Margin.Right; } set { Set(Left, Top, value, Bottom); } }
		public int Bottom { get { return item.Margin.Bottom; } set { Set(Left, Top, Right, value); } }
		private void Set(int l, int t, int r, int b) { item.Margin = new Padding(l, t, r, b); }
	}

	/// <summary>Base of every item that a ToolBar, a MenuBar or a menu holds.</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public abstract class ToolbarItemBase : Component
	{
		private readonly ToolStripItem strip;
		private ToolStripSeparator separator;
		private bool visible = true, enabled = true, beginGroup;
		internal ToolbarItemBaseCollection OwnerCollection;

		/// <summary>Raised when the item is clicked, or its menu entry chosen or its shortcut pressed.</summary>
		public event EventHandler Activate;

		protected ToolbarItemBase(ToolStripItem strip)
		{
			this.strip = strip;
			strip.Tag = this;
		}

		internal ToolStripItem Strip { get { return strip; } }

		public string Text { get { return strip.Text ?? ""; } set { strip.Text = value; } }
		public string ToolTipText { get { return strip.ToolTipText ?? ""; } set { strip.ToolTipText = value; strip.AutoToolTip = false; } }
		public int ImageIndex { get { return strip.ImageIndex; } set { strip.ImageIndex = value; } }
		public bool Enabled { get { return enabled; } set { enabled = value; strip.Enabled = value; } }
		public object Tag { get; set; }

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				strip.Available = value;
				if(separator != null) separator.Available = value;
			}
		}

		/// <summary>Draws a separator line before the item.</summary>
		public bool BeginGroup
		{
			get { return beginGroup; }
			set { beginGroup = value; if(OwnerCollection != null) OwnerCollection.Sync(); }
		}

		/// <summary>The menu item whose menu holds this item, or null on a bar.</summary>
		public ToolbarItemBase Parent { get { return OwnerCollection == null ? null : OwnerCollection.Menu; } }

		/// <summary>The bar that shows this item or the top menu holding it.</summary>
		public ToolBar ToolBar
		{
			get
			{
				if(OwnerCollection == null) return null;
				return OwnerCollection.Bar ?? OwnerCollection.Menu.ToolBar;
			}
		}

		internal ToolStripSeparator Separator
		{
			get
			{
				if(separator == null) { separator = new ToolStripSeparator(); separator.Available = visible; }
				return separator;
			}
		}

		internal bool HasActivateHandlers { get { return Activate != null; } }

		internal void PerformActivate() { OnActivate(EventArgs.Empty); }

		protected virtual void OnActivate(EventArgs e)
		{
			EventHandler h = Activate;
			if(h != null) h(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing) { strip.Dispose(); if(separator != null) separator.Dispose(); }
			base.Dispose(disposing);
		}
	}

	/// <summary>The ordered items of a bar or a menu; every change shows in the ToolStrip behind it.</summary>
	public class ToolbarItemBaseCollection : IEnumerable
	{
		private readonly List<ToolbarItemBase> list = new List<ToolbarItemBase>();
		private readonly ToolStripItemCollection target;
		internal readonly ToolBar Bar;
		internal readonly MenuItemBase Menu;

		internal ToolbarItemBaseCollection(ToolBar bar, MenuItemBase menu, ToolStripItemCollection target)
		{
			Bar = bar;
			Menu = menu;
			this.target = target;
		}

		public int Count { get { return list.Count; } }
		public ToolbarItemBase this[int index] { get { return list[index]; } }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }

		public int Add(ToolbarItemBase item) { Insert(list.Count, item); return list.Count - 1; }

		public void AddRange(ToolbarItemBase[] items)
		{
			foreach(ToolbarItemBase item in items) Take(item, list.Count);
			Sync();
		}

		public void Insert(int index, ToolbarItemBase item) { Take(item, index); Sync(); }

		public void Remove(ToolbarItemBase item)
		{
			if(!list.Remove(item)) return;
			item.OwnerCollection = null;
			Sync();
		}

		public void Clear()
		{
			foreach(ToolbarItemBase item in list) item.OwnerCollection = null;
			list.Clear();
			Sync();
		}

		private void Take(ToolbarItemBase item, int index)
		{
			if(item.OwnerCollection != null) item.OwnerCollection.Remove(item);
			item.OwnerCollection = this;
			list.Insert(Math.Min(index, list.Count), item);
		}

		/// <summary>Lays the ToolStrip items out anew: each item, led by a separator where it begins a group.
		/// The bar's layout waits till all are in: a layout amid Clear would leave a combo box off its bar.</summary>
		internal void Sync()
		{
			if(Bar != null) Bar.SuspendLayout();
			target.Clear();
			for(int i = 0; i < list.Count; i++)
			{
				if(list[i].BeginGroup && i > 0) target.Add(list[i].Separator);
				target.Add(list[i].Strip);
			}
			if(Bar != null) Bar.ResumeLayout();
		}
	}

	/// <summary>A push button on a bar. With a BuddyMenu, a click also activates that menu entry.</summary>
	public class ButtonItem : ToolbarItemBase
	{
		public ButtonItem() : base(new ToolStripButton())
		{
			Strip.Click += delegate
			{
				PerformActivate();
				if(BuddyMenu != null) BuddyMenu.PerformActivate();
			};
		}

		public MenuButtonItem BuddyMenu { get; set; }
	}

	/// <summary>A text (and image) on a bar.</summary>
	public class LabelItem : ToolbarItemBase
	{
		public LabelItem() : base(new ToolStripLabel()) { }
	}

	/// <summary>A combo box on a bar. DefaultText shows greyed while the box is empty and unfocused.</summary>
	public class ComboBoxItem : ToolbarItemBase
	{
		private readonly ComboBox combo;
		private readonly ItemPadding padding;
		private string defaultText = "";
		private bool showingDefault;
		private int minimumWidth;

		public ComboBoxItem() : base(new ToolStripComboBox())
		{
			combo = ((ToolStripComboBox)Strip).ComboBox;
			padding = new ItemPadding(Strip);
			combo.Enter += delegate
			{
				if(!showingDefault) return;
				showingDefault = false;
				combo.Text = "";
				combo.ForeColor = SystemColors.WindowText;
			};
			combo.Leave += delegate { ShowDefault(); };
		}

		public ComboBox ComboBox { get { return combo; } }
		public ComboBox.ObjectCollection Items { get { return combo.Items; } }
		public ComboBoxStyle DropDownStyle { get { return combo.DropDownStyle; } set { combo.DropDownStyle = value; } }
		public ItemPadding Padding { get { return padding; } }

		/// <summary>The text in the box (empty while the default text shows).</summary>
		public string ControlText
		{
			get { return showingDefault ? "" : combo.Text; }
			set { showingDefault = false; combo.ForeColor = SystemColors.WindowText; combo.Text = value; ShowDefault(); }
		}

		public int MinimumControlWidth
		{
			get { return minimumWidth; }
			set { minimumWidth = value; Strip.AutoSize = false; Strip.Width = Math.Max(value, Strip.Width); }
		}

		public string DefaultText
		{
			get { return defaultText; }
			set { defaultText = value ?? ""; ShowDefault(); }
		}

		private void ShowDefault()
		{
			if(defaultText.Length == 0 || combo.Focused || (combo.Text.Length > 0 && !showingDefault)) return;
			showingDefault = true;
			combo.ForeColor = SystemColors.GrayText;
			combo.Text = defaultText;
		}
	}

	/// <summary>Base of the items that open a menu of further items.</summary>
	public abstract class MenuItemBase : ToolbarItemBase
	{
		public delegate void BeforePopupEventHandler(object sender, MenuPopupEventArgs e);

		/// <summary>Raised just before the item's menu opens.</summary>
		public event BeforePopupEventHandler BeforePopup;

		private readonly ToolbarItemBaseCollection items;
		internal ImageList menuImageList;

		protected MenuItemBase(ToolStripDropDownItem strip) : base(strip)
		{
			items = new ToolbarItemBaseCollection(null, this, strip.DropDownItems);
			strip.DropDownOpening += delegate { Prepare(); };
		}

		public ToolbarItemBaseCollection Items { get { return items; } }

		internal ToolStripDropDownItem DropDownItem { get { return (ToolStripDropDownItem)Strip; } }

		protected virtual void OnBeforePopup(MenuPopupEventArgs e)
		{
			BeforePopupEventHandler h = BeforePopup;
			if(h != null) h(this, e);
		}

		/// <summary>Gives the menu the image list of the nearest menu or bar that has one, then raises BeforePopup.</summary>
		private void Prepare()
		{
			ImageList images = null;
			for(ToolbarItemBase p = this; p != null && images == null; p = p.Parent)
			{
				MenuItemBase m = p as MenuItemBase;
				if(m != null) images = m.menuImageList;
			}
			if(images == null && ToolBar != null) images = ToolBar.ImageList;
			ToolStripDropDown menu = DropDownItem.DropDown;
			if(menu.ImageList != images)
			{
				menu.ImageList = images;
				menu.PerformLayout();
				menu.Invalidate();
			}
			OnBeforePopup(new MenuPopupEventArgs());
		}

		/// <summary>Opens this item's menu at a point of a control, as that control's context menu.</summary>
		internal void ShowContextMenu(Control control, Point location)
		{
			Prepare();
			DropDownItem.DropDown.Show(control, location);
		}

		/// <summary>A click on an entry that holds no menu activates it.</summary>
		internal void OnEntryClick()
		{
			if(items.Count == 0) PerformActivate();
		}
	}

	/// <summary>A top-level menu of a MenuBar.</summary>
	public class MenuBarItem : MenuItemBase
	{
		public MenuBarItem() : base(new ToolStripMenuItem()) { }
	}

	/// <summary>A menu that is both a MenuBar menu and, through MenuBar.SetSandBarMenu, a control's context menu.</summary>
	public class ContextMenuBarItem : MenuBarItem
	{
	}

	/// <summary>An entry of a menu; its Shortcut and Shortcut2 keys activate it through the MenuBar's form.</summary>
	public class MenuButtonItem : MenuItemBase
	{
		private Shortcut shortcut, shortcut2;

		public MenuButtonItem() : base(new ToolStripMenuItem())
		{
			Strip.Click += delegate { OnEntryClick(); };
		}

		public MenuButtonItem(string text) : this() { Text = text; }

		public Shortcut Shortcut { get { return shortcut; } set { shortcut = value; ShowShortcut(); } }
		public Shortcut Shortcut2 { get { return shortcut2; } set { shortcut2 = value; ShowShortcut(); } }

		internal bool Handles(Keys keys)
		{
			return keys != Keys.None && ((Keys)shortcut == keys || (Keys)shortcut2 == keys);
		}

		private void ShowShortcut()
		{
			Shortcut shown = shortcut != Shortcut.None ? shortcut : shortcut2;
			ToolStripMenuItem m = (ToolStripMenuItem)Strip;
			m.ShortcutKeyDisplayString = shown == Shortcut.None ? null
				: TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)shown);
			m.ShowShortcutKeys = shown != Shortcut.None;
		}
	}

	/// <summary>A bar button with a drop-down menu: the button part activates it (or, with no handler,
	/// opens the menu), the arrow opens the menu.</summary>
	public class DropDownMenuItem : MenuItemBase
	{
		public DropDownMenuItem() : base(new ToolStripSplitButton())
		{
			ToolStripSplitButton split = (ToolStripSplitButton)Strip;
			split.ButtonClick += delegate
			{
				if(HasActivateHandlers) PerformActivate();
				else split.ShowDropDown();
			};
		}

		/// <summary>The images of the entries in this item's menu.</summary>
		public ImageList MenuImageList { get { return menuImageList; } set { menuImageList = value; } }
	}
}
