// Stand-in for DevExpress (XtraNavBar, XtraTab): a nav bar on a TreeView, a tab control with close buttons on TabControl.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraNavBar
{
    public class NavBarItem : Component
    {
        internal readonly TreeNode Node = new TreeNode();
        private bool enabled = true;
        public NavBarItem() { Node.Tag = this; }
        public NavBarItem(string caption) : this() { Caption = caption; }
        public string Caption { get { return Node.Text; } set { Node.Text = value; } }
        public string Name { get { return Node.Name; } set { Node.Name = value; } }
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Node.ForeColor = value ? SystemColors.ControlText : SystemColors.GrayText; }
        }
    }

    public class NavBarGroup : Component
    {
        internal readonly TreeNode Node = new TreeNode();
        public NavBarGroup(string caption) { Node.Text = caption; }
        public string Caption { get { return Node.Text; } set { Node.Text = value; } }
        public void AddItem(NavBarItem item) { Node.Nodes.Add(item.Node); }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; }
        public string ItemName { get { return Item.Name; } }
    }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    /// <summary>Groups are top nodes, items their children; clicking an enabled item raises LinkClicked.</summary>
    public class NavBarControl : TreeView
    {
        public NavBarControl() { ShowLines = false; FullRowSelect = true; ItemHeight = 22; }
        public void AddGroup(NavBarGroup group) { Nodes.Add(group.Node); group.Node.Expand(); }
        public event NavBarLinkEventHandler LinkClicked;
        public void PerformLinkClick(NavBarItem item)
        {
            if (item.Enabled) LinkClicked?.Invoke(this, new NavBarLinkEventArgs(new NavBarItemLink(item)));
        }
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (e.Node.Tag is NavBarItem item) PerformLinkClick(item);
        }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public class ClosePageButtonEventArgs : EventArgs
    {
        public ClosePageButtonEventArgs(object page) { Page = page; }
        public object Page { get; }
    }
}

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InAllTabPageHeaders }

    public class XtraTabPage : TabPage { }

    public class XtraTabPageCollection
    {
        private readonly TabControl owner;
        internal XtraTabPageCollection(TabControl owner) { this.owner = owner; }
        public XtraTabPage this[int index] { get { return (XtraTabPage)owner.TabPages[index]; } }
        public int Count { get { return owner.TabPages.Count; } }
        public void Add(XtraTabPage page) { owner.TabPages.Add(page); }
        public void AddRange(XtraTabPage[] pages) { owner.TabPages.AddRange(pages); }
        public void Remove(XtraTabPage page) { owner.TabPages.Remove(page); }
    }

    /// <summary>With close buttons shown, each header draws an "x"; a click on it raises CloseButtonClick.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private ClosePageButtonShowMode closeMode;
        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }
        public new XtraTabPageCollection TabPages { get; }
        public XtraTabPage SelectedTabPage { get { return (XtraTabPage)SelectedTab; } set { SelectedTab = value; } }
        public Utils.DefaultBoolean ShowTabHeader
        {
            // Only False has an effect, flattening the headers to one pixel; True or Default then
            // leaves them hidden in this stub, unlike DevExpress, where those values show the
            // headers again.
            set { if (value == Utils.DefaultBoolean.False) { Appearance = TabAppearance.FlatButtons; ItemSize = new Size(0, 1); SizeMode = TabSizeMode.Fixed; } }
        }
        public ClosePageButtonShowMode ClosePageButtonShowMode
        {
            get { return closeMode; }
            set { closeMode = value; DrawMode = TabDrawMode.OwnerDrawFixed; Padding = new Point(18, 4); }
        }
        public event EventHandler CloseButtonClick;

        private Rectangle CloseBox(int index)
        {
            var r = GetTabRect(index);
            return new Rectangle(r.Right - 16, r.Top + (r.Height - 12) / 2, 12, 12);
        }
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            var r = GetTabRect(e.Index);
            TextRenderer.DrawText(e.Graphics, base.TabPages[e.Index].Text, Font, new Point(r.X + 4, r.Y + 4), ForeColor);
            TextRenderer.DrawText(e.Graphics, "x", Font, CloseBox(e.Index).Location, ForeColor);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (closeMode != ClosePageButtonShowMode.InAllTabPageHeaders) return;
            for (int i = 0; i < TabCount; i++)
                if (CloseBox(i).Contains(e.Location))
                {
                    CloseButtonClick?.Invoke(this, new ClosePageButtonEventArgs(base.TabPages[i]));
                    return;
                }
        }
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas DevExpress uses them to defer
        /// layout until initialization ends.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}
