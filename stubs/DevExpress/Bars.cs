// Stand-in for DevExpress (XtraBars, Ribbon): toolbar items on a Windows Forms ToolStrip, ribbon pages as menu items.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarButtonItem item) { Item = item; }
        public BarButtonItem Item { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A toolbar button: <see cref="Button"/> is the ToolStripButton that shows it.</summary>
    public class BarButtonItem : Component
    {
        public BarButtonItem() { Button.Click += (s, e) => PerformClick(); }
        public ToolStripButton Button { get; } = new ToolStripButton();
        public string Caption { get { return Button.Text; } set { Button.Text = value; } }
        public string Name { get { return Button.Name; } set { Button.Name = value; } }
        public int Id { get; set; }
        public int ImageIndex { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public bool Enabled { get { return Button.Enabled; } set { Button.Enabled = value; } }
        public BarItemVisibility Visibility
        {
            // Reading gives only Always or Never in this stub, so OnlyInCustomizing reads back as
            // Never; DevExpress returns the value that was set.
            get { return Button.Available ? BarItemVisibility.Always : BarItemVisibility.Never; }
            set { Button.Available = value == BarItemVisibility.Always || value == BarItemVisibility.OnlyInRuntime; }
        }
        public event ItemClickEventHandler ItemClick;
        public void PerformClick() { if (Enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this)); }
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        public ContextMenuStrip Menu { get; } = new ContextMenuStrip();
        public void AddItem(BarButtonItem item)
        {
            // The menu entry copies the caption once here, so a later caption change on the item
            // doesn't show in the menu, unlike a DevExpress item link.
            var menuItem = new ToolStripMenuItem(item.Caption);
            menuItem.Click += (s, e) => item.PerformClick();
            Menu.Items.Add(menuItem);
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BarManager : Component
    {
        public void SetPopupContextMenu(Control control, PopupMenu menu) { control.ContextMenuStrip = menu.Menu; }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : DevExpress.XtraEditors.XtraForm { }

    public class RibbonPage : ToolStripMenuItem
    {
        public RibbonPage(string text) : base(text) { }
    }

    public class RibbonControl : MenuStrip { }
}
