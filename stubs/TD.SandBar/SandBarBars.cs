// Stand-in for the outside toolbar and menu library TD.SandBar: its toolbars, menu bar, the docking
// panels that hold the toolbars at a form's edges, and the manager tying them to the form. Built on
// Windows Forms ToolStrip; the menu bar processes its entries' shortcut keys through its form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
	/// <summary>What a toolbar does with items that do not fit: Show moves them to an overflow menu.</summary>
	public enum ToolBarOverflow
	{
		Show,
		None
	}

	/// <summary>A toolbar: a ToolStrip whose Items are ToolbarItemBase items. In a ToolBarContainer it
	/// sits on row DockLine, ordered by DockOffset.</summary>
	public class ToolBar : ToolStrip
	{
		private readonly ToolbarItemBaseCollection items;
		private int dockLine, dockOffset;
		private bool movable = true;
		private ToolBarOverflow overflow = ToolBarOverflow.Show;

		public ToolBar()
		{
			items = new ToolbarItemBaseCollection(this, null, base.Items);
		}

		public new ToolbarItemBaseCollection Items { get { return items; } }

		/// <summary>Identity under which the bar's place is kept.</summary>
		public Guid Guid { get; set; }

		public int DockLine { get { return dockLine; } set { dockLine = value; RelayoutContainer(); } }
		public int DockOffset { get { return dockOffset; } set { dockOffset = value; RelayoutContainer(); } }

		/// <summary>Whether the user may drag the bar; a movable bar shows its grip.</summary>
		public bool Movable
		{
			get { return movable; }
			set { movable = value; GripStyle = value ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden; }
		}

		public ToolBarOverflow Overflow
		{
			get { return overflow; }
			set { overflow = value; CanOverflow = value != ToolBarOverflow.None; }
		}

		// Floating, tearing off, resizing and customizing a bar are not offered by this stand-in; these
		// settings are kept for the code that sets them.
		public bool Tearable { get; set; }
		public bool Closable { get; set; }
		public bool Resizable { get; set; }
		public bool AllowVerticalDock { get; set; }
		public bool AddRemoveButtonsVisible { get; set; }
		public bool DrawActionsButton { get; set; }

		private void RelayoutContainer()
		{
			if(Parent is ToolBarContainer) Parent.PerformLayout();
		}
	}

	/// <summary>The menu bar of a form. It activates its entries on their shortcut keys pressed anywhere
	/// on OwnerForm, and gives controls its menus as context menus.</summary>
	public class MenuBar : ToolBar
	{
		private Form ownerForm, hookedForm;
		private readonly Dictionary<Control, ContextMenuBarItem> contextMenus = new Dictionary<Control, ContextMenuBarItem>();

		public MenuBar()
		{
			Movable = false;
		}

		public Form OwnerForm
		{
			get { return ownerForm; }
			set { ownerForm = value; Hook(value); }
		}

		/// <summary>Makes the menu the context menu of the control and of the controls inside it (shown on a
		/// right click); null removes it.</summary>
		public void SetSandBarMenu(Control control, ContextMenuBarItem menu)
		{
			if(control == null) return;
			if(menu == null) contextMenus.Remove(control);
			else contextMenus[control] = menu;
			Attach(control);
		}

		private void Attach(Control control)
		{
			control.MouseUp -= ContextMouseUp;
			control.MouseUp += ContextMouseUp;
			control.ControlAdded -= ContextControlAdded;
			control.ControlAdded += ContextControlAdded;
			foreach(Control child in control.Controls) Attach(child);
		}

		private void ContextControlAdded(object sender, ControlEventArgs e) { Attach(e.Control); }

		private void ContextMouseUp(object sender, MouseEventArgs e)
		{
			Control clicked = (Control)sender;
			if(e.Button != MouseButtons.Right || clicked.ContextMenuStrip != null || clicked.ContextMenu != null) return;
			ContextMenuBarItem menu = null;
			for(Control c = clicked; c != null && menu == null; c = c.Parent) contextMenus.TryGetValue(c, out menu);
			if(menu != null && menu.Enabled) menu.ShowContextMenu(clicked, e.Location);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if(hookedForm == null) Hook(FindForm());
		}

		private void Hook(Form form)
		{
			if(form == hookedForm) return;
			if(hookedForm != null) hookedForm.KeyDown -= FormKeyDown;
			hookedForm = form;
			if(form == null) return;
			// The form sees every key first, whichever of its controls has the focus.
			form.KeyPreview = true;
			form.KeyDown += FormKeyDown;
		}

		private void FormKeyDown(object sender, KeyEventArgs e)
		{
			if(e.Handled || !Enabled) return;
			MenuButtonItem entry = FindShortcut(Items, e.KeyData);
			// A key without Ctrl or Alt (other than F1-F24) stays with a text box or combo box that has the focus.
			Keys code = e.KeyCode;
			bool plain = !e.Control && !e.Alt && (code < Keys.F1 || code > Keys.F24);
			if(entry == null || (plain && TextHasFocus(hookedForm))) return;
			e.Handled = true;
			entry.PerformActivate();
		}

		private static bool TextHasFocus(Control parent)
		{
			foreach(Control c in parent.Controls)
			{
				if(!c.ContainsFocus) continue;
				return c is TextBoxBase || c is ComboBox || TextHasFocus(c);
			}
			return false;
		}

		/// <summary>The visible, enabled entry (in visible, enabled menus) that the keys activate.</summary>
		private static MenuButtonItem FindShortcut(ToolbarItemBaseCollection items, Keys keys)
		{
			foreach(ToolbarItemBase item in items)
			{
				MenuItemBase menu = item as MenuItemBase;
				if(menu == null || !menu.Visible || !menu.Enabled) continue;
				MenuButtonItem entry = menu as MenuButtonItem;
				if(entry != null && entry.Handles(keys)) return entry;
				MenuButtonItem inner = FindShortcut(menu.Items, keys);
				if(inner != null) return inner;
			}
			return null;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				Hook(null);
				contextMenus.Clear();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>A panel docked at a form's edge that lays its toolbars out in rows (columns at the left
	/// and right edges) by DockLine and DockOffset, and takes just the room they need.</summary>
	public class ToolBarContainer : Panel
	{
		private SandBarManager manager;

		public Guid Guid { get; set; }

		public SandBarManager Manager
		{
			get { return manager; }
			set
			{
				if(manager != null) manager.Containers.Remove(this);
				manager = value;
				if(value != null && !value.Containers.Contains(this)) value.Containers.Add(this);
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			e.Control.VisibleChanged += ChildChanged;
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			e.Control.VisibleChanged -= ChildChanged;
			base.OnControlRemoved(e);
		}

		private void ChildChanged(object sender, EventArgs e) { PerformLayout(); }

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
			List<ToolBar> bars = new List<ToolBar>();
			foreach(Control c in Controls)
			{
				ToolBar bar = c as ToolBar;
				if(bar != null && bar.Visible) bars.Add(bar);
			}
			// Stable order: by row, then by offset, then as added.
			List<ToolBar> added = new List<ToolBar>(bars);
			bars.Sort(delegate(ToolBar a, ToolBar b)
			{
				int c = a.DockLine.CompareTo(b.DockLine);
				if(c == 0) c = a.DockOffset.CompareTo(b.DockOffset);
				return c != 0 ? c : added.IndexOf(a).CompareTo(added.IndexOf(b));
			});
			int along = 0, across = 0, rowDepth = 0, line = 0;
			for(int i = 0; i < bars.Count; i++)
			{
				ToolBar bar = bars[i];
				if(bar.Dock != DockStyle.None) bar.Dock = DockStyle.None;
				if(vertical && bar.LayoutStyle != ToolStripLayoutStyle.VerticalStackWithOverflow)
					bar.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
				if(i > 0 && bar.DockLine != line) { across += rowDepth; along = 0; rowDepth = 0; }
				line = bar.DockLine;
				bar.Location = vertical ? new Point(across, along) : new Point(along, across);
				along += vertical ? bar.Height : bar.Width;
				rowDepth = Math.Max(rowDepth, vertical ? bar.Width : bar.Height);
			}
			int depth = across + rowDepth;
			if(vertical && Width != depth) Width = depth;
			else if(!vertical && Height != depth) Height = depth;
		}
	}

	/// <summary>Ties the toolbar containers at a form's edges to that form.</summary>
	public class SandBarManager : Component
	{
		private Form ownerForm;
		internal readonly List<ToolBarContainer> Containers = new List<ToolBarContainer>();

		public SandBarManager() { }
		public SandBarManager(IContainer container) { container.Add(this); }

		/// <summary>The form whose edges the containers dock to; setting it lays them out anew.</summary>
		public Form OwnerForm
		{
			get { return ownerForm; }
			set
			{
				ownerForm = value;
				foreach(ToolBarContainer c in Containers) c.PerformLayout();
			}
		}
	}
}
