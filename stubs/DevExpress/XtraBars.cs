// Stand-in for DevExpress.XtraBars: bar items and popup menus, shown as Windows Forms context menus.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarItemLinkAlignment { Default, Left, Right }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        public string Caption { get; set; } = "";
        public int Id { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public event ItemClickEventHandler ItemClick;

        public virtual void PerformClick()
        {
            if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarToggleSwitchItem : BarItem
    {
        bool isChecked;

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (CheckedChanged != null) CheckedChanged(this, new ItemClickEventArgs(this));
            }
        }

        public override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public class LinksInfo
    {
        readonly List<BarItem> links;

        public LinksInfo(List<BarItem> links)
        {
            this.links = links;
        }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos) links.Add(info.Item);
        }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Form Form { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public int MaxItemId { get; set; }
        public DevExpress.Utils.DefaultBoolean RightToLeft { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Where a DevExpress bar would dock; this stand-in has no bars, so it takes no room.</summary>
    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, 0, 0, specified);
        }
    }

    /// <summary>A popup menu of bar items, shown as a context menu after BeforePopup.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu(IContainer container)
        {
            container.Add(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public List<BarItem> ItemLinks { get; } = new List<BarItem>();
        public LinksInfo LinksPersistInfo { get; private set; }
        public ContextMenuStrip Menu { get; private set; }
        public event CancelEventHandler BeforePopup;

        public void AddItem(BarItem item)
        {
            ItemLinks.Add(item);
        }

        public void ShowPopup(Point screenPoint)
        {
            var cancel = new CancelEventArgs();
            if (BeforePopup != null) BeforePopup(this, cancel);
            if (cancel.Cancel) return;
            // Each call builds a new ContextMenuStrip that holds only the items' captions, names
            // and toggle states. Unlike a DevExpress popup menu, it shows no item images or
            // appearance settings.
            Menu = new ContextMenuStrip { RightToLeft = Manager != null && Manager.RightToLeft == DevExpress.Utils.DefaultBoolean.True ? RightToLeft.Yes : RightToLeft.No };
            foreach (BarItem item in ItemLinks)
            {
                BarItem link = item;
                var menuItem = new ToolStripMenuItem(item.Caption) { Name = item.Name };
                var toggle = item as BarToggleSwitchItem;
                if (toggle != null) menuItem.Checked = toggle.Checked;
                menuItem.Click += (s, e) => link.PerformClick();
                Menu.Items.Add(menuItem);
            }
            Menu.Show(screenPoint);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPage
    {
        public string Text { get; set; } = "";
    }

    public class RibbonControl : Control
    {
        public List<BarItem> Items { get; } = new List<BarItem>();
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
    }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    public class RibbonHitInfo
    {
    }
}
