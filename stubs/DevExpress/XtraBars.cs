// Stand-in for DevExpress WinForms (XtraBars), written from the program's callers: bars become ToolStrips, popup menus ContextMenuStrips, items raise ItemClick.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>工具条停靠位置</summary>
    public enum BarDockStyle
    {
        None,
        Left,
        Top,
        Right,
        Bottom
    }

    /// <summary>工具条允许停靠的位置（WinForms 工具条不能拖动停靠，只记下）</summary>
    public enum BarCanDockStyle
    {
        All,
        Bottom
    }

    /// <summary>链接自己设定（而非沿用项目）的属性</summary>
    [Flags]
    public enum BarLinkUserDefines
    {
        None = 0,
        PaintStyle = 1
    }

    /// <summary>项目的绘制方式</summary>
    public enum BarItemPaintStyle
    {
        Standard,
        Caption,
        CaptionInMenu,
        CaptionGlyph
    }

    /// <summary>按钮风格</summary>
    public enum BarButtonStyle
    {
        Default,
        DropDown
    }

    /// <summary>静态项的宽度方式</summary>
    public enum BarStaticItemSize
    {
        None,
        Content
    }

    /// <summary>项目点击事件的参数</summary>
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>工具条或菜单上对一个项目的链接</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle)
            : this(item)
        {
            UserDefines = userDefines;
            PaintStyle = paintStyle;
        }

        /// <summary>调用方传入的两个开关在 WinForms 菜单上没有对应，不用</summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, bool flag1, BarItem item, bool flag2)
            : this(item)
        {
            UserDefines = userDefines;
        }

        /// <summary>调用方传入的文字、开关、宽度与图片在工具条上不用，只取项目与绘制方式</summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string text, bool flag1, bool flag2, bool flag3, int width, Image image, BarItemPaintStyle paintStyle)
            : this(item)
        {
            UserDefines = userDefines;
            PaintStyle = paintStyle;
        }

        public BarItem Item { get; private set; }

        public BarLinkUserDefines UserDefines { get; set; }

        public BarItemPaintStyle PaintStyle { get; set; }
    }

    /// <summary>链接集合；变动后所属菜单重建</summary>
    public class LinksInfo : Collection<LinkPersistInfo>
    {
        internal bool Dirty { get; set; }

        public void AddRange(LinkPersistInfo[] links)
        {
            foreach (LinkPersistInfo link in links)
            {
                Add(link);
            }
        }

        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            Dirty = true;
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Dirty = true;
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Dirty = true;
        }
    }

    /// <summary>
    /// 工具条项目。它在工具条/菜单上显示为 ToolStripItem，属性变化时同步到这些显示项，点击时引发 ItemClick。
    /// </summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> _views = new List<ToolStripItem>();
        private string _caption = string.Empty;
        private bool _enabled = true;
        private int _imageIndex = -1;
        private string _description;

        internal BarManager Manager { get; set; }

        public int Id { get; set; }

        public string Name { get; set; }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value ?? string.Empty; RefreshViews(); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; RefreshViews(); }
        }

        /// <summary>管理者图片列表中的序号</summary>
        public int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; RefreshViews(); }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; RefreshViews(); }
        }

        public event ItemClickEventHandler ItemClick;

        /// <summary>显示项被点击：引发 ItemClick</summary>
        internal void PerformClick()
        {
            if (_enabled && ItemClick != null)
            {
                ItemClick(this, new ItemClickEventArgs(this));
            }
        }

        /// <summary>为工具条（inMenu 为 false）或菜单生成一个显示项</summary>
        internal ToolStripItem CreateView(bool inMenu, LinkPersistInfo link)
        {
            ToolStripItem view = CreateViewCore(inMenu, link);
            view.Tag = this;
            view.Click += delegate { PerformClick(); };
            _views.Add(view);
            view.Disposed += delegate { _views.Remove(view); };
            RefreshView(view);
            return view;
        }

        protected virtual ToolStripItem CreateViewCore(bool inMenu, LinkPersistInfo link)
        {
            if (inMenu)
            {
                return new ToolStripMenuItem();
            }
            ToolStripButton button = new ToolStripButton();
            if (link != null && (link.UserDefines & BarLinkUserDefines.PaintStyle) != 0 && link.PaintStyle == BarItemPaintStyle.CaptionGlyph)
            {
                button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            return button;
        }

        /// <summary>项目要显示的小图：管理者图片列表中的一张</summary>
        protected Image SmallImage
        {
            get
            {
                ImageList images = Manager == null ? null : Manager.Images as ImageList;
                if (images != null && _imageIndex >= 0 && _imageIndex < images.Images.Count)
                {
                    return images.Images[_imageIndex];
                }
                return null;
            }
        }

        protected virtual void RefreshView(ToolStripItem view)
        {
            view.Text = _caption;
            view.Enabled = _enabled;
            view.ToolTipText = _description;
            if (_imageIndex >= 0)
            {
                view.Image = SmallImage;
            }
        }

        protected internal void RefreshViews()
        {
            foreach (ToolStripItem view in _views.ToArray())
            {
                RefreshView(view);
            }
        }
    }

    /// <summary>按钮项；有 DropDownControl 时点击弹出下拉菜单</summary>
    public class BarButtonItem : BarItem
    {
        public BarButtonStyle ButtonStyle { get; set; }

        public bool ActAsDropDown { get; set; }

        public PopupMenu DropDownControl { get; set; }

        protected override ToolStripItem CreateViewCore(bool inMenu, LinkPersistInfo link)
        {
            if (DropDownControl == null)
            {
                return base.CreateViewCore(inMenu, link);
            }
            ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            item.DropDown = DropDownControl.Menu;
            ToolStripDropDownButton button = item as ToolStripDropDownButton;
            if (button != null)
            {
                button.ShowDropDownArrow = ButtonStyle == BarButtonStyle.DropDown;
            }
            return item;
        }
    }

    /// <summary>大按钮项：大图在上、文字在下</summary>
    public class BarLargeButtonItem : BarButtonItem
    {
        private Image _largeGlyph;

        public Image LargeGlyph
        {
            get { return _largeGlyph; }
            set { _largeGlyph = value; RefreshViews(); }
        }

        public Size MinSize { get; set; }

        protected override void RefreshView(ToolStripItem view)
        {
            base.RefreshView(view);
            if (view.Owner is ToolStripDropDown)
            {
                return;
            }
            if (_largeGlyph != null)
            {
                view.Image = _largeGlyph;
            }
            view.ImageScaling = ToolStripItemImageScaling.None;
            view.TextImageRelation = TextImageRelation.ImageAboveText;
            view.AutoSize = true;
            Size pref = view.GetPreferredSize(Size.Empty);
            view.AutoSize = false;
            view.Size = new Size(Math.Max(pref.Width, MinSize.Width), Math.Max(pref.Height, MinSize.Height));
        }
    }

    /// <summary>子菜单项：带自己的链接列表</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo = new LinksInfo();
        }

        public LinksInfo LinksPersistInfo { get; private set; }

        protected override ToolStripItem CreateViewCore(bool inMenu, LinkPersistInfo link)
        {
            ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            BarManager.FillMenu(item.DropDownItems, LinksPersistInfo);
            item.DropDownOpening += delegate
            {
                if (LinksPersistInfo.Dirty)
                {
                    BarManager.FillMenu(item.DropDownItems, LinksPersistInfo);
                }
            };
            return item;
        }
    }

    /// <summary>静态文字项</summary>
    public class BarStaticItem : BarItem
    {
        private StringAlignment _textAlignment = StringAlignment.Center;
        private int _width;
        private BarStaticItemSize _autoSize = BarStaticItemSize.Content;

        public BorderStyles Border { get; set; }

        public StringAlignment TextAlignment
        {
            get { return _textAlignment; }
            set { _textAlignment = value; RefreshViews(); }
        }

        public BarStaticItemSize AutoSize
        {
            get { return _autoSize; }
            set { _autoSize = value; RefreshViews(); }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; RefreshViews(); }
        }

        protected override ToolStripItem CreateViewCore(bool inMenu, LinkPersistInfo link)
        {
            return inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripLabel();
        }

        protected override void RefreshView(ToolStripItem view)
        {
            base.RefreshView(view);
            view.TextAlign = _textAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft : _textAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
            if (!(view is ToolStripMenuItem) && _autoSize == BarStaticItemSize.None && _width > 0)
            {
                view.AutoSize = false;
                view.Width = _width;
            }
        }
    }

    /// <summary>工具条的选项</summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;

        public bool DrawDragBorder { get; set; } = true;

        public bool UseWholeRow { get; set; }
    }

    /// <summary>一条工具条（显示为 ToolStrip）</summary>
    public class Bar
    {
        public Bar()
        {
            LinksPersistInfo = new LinksInfo();
            OptionsBar = new BarOptions();
            Appearance = new AppearanceObject();
            DockStyle = BarDockStyle.Top;
            CanDockStyle = BarCanDockStyle.All;
        }

        public string BarName { get; set; }

        public string Text { get; set; }

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public BarDockStyle DockStyle { get; set; }

        public BarCanDockStyle CanDockStyle { get; set; }

        public LinksInfo LinksPersistInfo { get; private set; }

        public BarOptions OptionsBar { get; private set; }

        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>工具条集合</summary>
    public class Bars : Collection<Bar>
    {
        public void AddRange(Bar[] bars)
        {
            foreach (Bar bar in bars)
            {
                Add(bar);
            }
        }
    }

    /// <summary>项目集合</summary>
    public class BarManagerItems : Collection<BarItem>
    {
        private readonly BarManager _manager;

        internal BarManagerItems(BarManager manager)
        {
            _manager = manager;
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            item.Manager = _manager;
        }
    }

    /// <summary>停靠区：窗体四边各一个，工具条放在其中</summary>
    public class BarDockControl : Panel
    {
        public BarDockControl()
        {
            CausesValidation = false;
            Size = Size.Empty;
        }
    }

    /// <summary>停靠区集合</summary>
    public class BarDockControls : Collection<BarDockControl>
    {
    }

    /// <summary>工具条整体属性</summary>
    public class BarManagerProperties
    {
        public bool AllowLinkLighting { get; set; } = true;
    }

    /// <summary>工具条与停靠的外观控制者</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController()
        {
            PropertiesBar = new BarManagerProperties();
        }

        public BarAndDockingController(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public string PaintStyleName { get; set; }

        public BarManagerProperties PropertiesBar { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// 工具条管理者：初始化结束时把各工具条建成 ToolStrip 放进窗体的停靠区。
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private int _initCount;
        private bool _built;

        public BarManager()
        {
            Bars = new Bars();
            Items = new BarManagerItems(this);
            DockControls = new BarDockControls();
            RepositoryItems = new RepositoryItemCollection();
        }

        public BarManager(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public Bars Bars { get; private set; }

        public BarManagerItems Items { get; private set; }

        public BarDockControls DockControls { get; private set; }

        public RepositoryItemCollection RepositoryItems { get; private set; }

        public Control Form { get; set; }

        /// <summary>小图列表（ImageList）</summary>
        public object Images { get; set; }

        public BarAndDockingController Controller { get; set; }

        public int MaxItemId { get; set; }

        public Bar StatusBar { get; set; }

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0)
            {
                _initCount--;
            }
            if (_initCount == 0 && !_built)
            {
                BuildBars();
            }
        }

        /// <summary>把链接列表建成菜单项</summary>
        internal static void FillMenu(ToolStripItemCollection target, LinksInfo links)
        {
            target.Clear();
            foreach (LinkPersistInfo link in links)
            {
                if (link.Item == null)
                {
                    continue;
                }
                target.Add(link.Item.CreateView(true, link));
            }
            links.Dirty = false;
        }

        /// <summary>建工具条：每条工具条一个 ToolStrip，放进同方向的停靠区</summary>
        private void BuildBars()
        {
            _built = true;
            Dictionary<DockStyle, Control> docks = new Dictionary<DockStyle, Control>();
            DockStyle[] order = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
            for (int i = 0; i < DockControls.Count; i++)
            {
                BarDockControl dock = DockControls[i];
                DockStyle style = i < order.Length ? order[i] : DockStyle.Top;
                string name = dock.Name ?? string.Empty;
                foreach (DockStyle s in order)
                {
                    if (name.EndsWith(s.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        style = s;
                    }
                }
                dock.Dock = style;
                dock.Size = Size.Empty;
                docks[style] = dock;
            }

            foreach (Bar bar in Bars)
            {
                DockStyle style = ToDockStyle(bar.DockStyle);
                ToolStrip strip = new ToolStrip();
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.Dock = style == DockStyle.Left || style == DockStyle.Right ? DockStyle.Left : DockStyle.Top;
                strip.Text = bar.Text;
                if (style == DockStyle.Left || style == DockStyle.Right)
                {
                    strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                }
                if (bar == StatusBar || bar.DockStyle == BarDockStyle.Bottom)
                {
                    strip.Dock = DockStyle.Fill;
                }
                foreach (LinkPersistInfo link in bar.LinksPersistInfo)
                {
                    if (link.Item == null)
                    {
                        continue;
                    }
                    ToolStripItem view = link.Item.CreateView(false, link);
                    if (link.Item is BarStaticItem && ((BarStaticItem)link.Item).TextAlignment == StringAlignment.Far && bar.OptionsBar.UseWholeRow)
                    {
                        view.Alignment = ToolStripItemAlignment.Right;
                    }
                    strip.Items.Add(view);
                    if (link.Item is BarLargeButtonItem)
                    {
                        link.Item.RefreshViews();
                    }
                }
                int itemHeight = 0;
                foreach (ToolStripItem view in strip.Items)
                {
                    itemHeight = Math.Max(itemHeight, view.AutoSize ? 0 : view.Height);
                }
                if (itemHeight + strip.Padding.Vertical + 2 > strip.PreferredSize.Height)
                {
                    strip.AutoSize = false;
                    strip.Height = itemHeight + strip.Padding.Vertical + 2;
                }

                Control host;
                if (docks.TryGetValue(style, out host))
                {
                    host.Controls.Add(strip);
                    strip.BringToFront();
                    Size pref = strip.AutoSize ? strip.PreferredSize : strip.Size;
                    if (style == DockStyle.Top || style == DockStyle.Bottom)
                    {
                        host.Height += pref.Height;
                    }
                    else
                    {
                        host.Width += pref.Width;
                    }
                }
                else if (Form != null)
                {
                    strip.Dock = style;
                    Form.Controls.Add(strip);
                }
            }
        }

        private static DockStyle ToDockStyle(BarDockStyle style)
        {
            switch (style)
            {
                case BarDockStyle.Bottom:
                    return DockStyle.Bottom;
                case BarDockStyle.Left:
                    return DockStyle.Left;
                case BarDockStyle.Right:
                    return DockStyle.Right;
                default:
                    return DockStyle.Top;
            }
        }
    }

    /// <summary>弹出菜单（显示为 ContextMenuStrip）</summary>
    public class PopupMenu : Component, ISupportInitialize, IDXDropDownControl
    {
        private ContextMenuStrip _menu;

        public PopupMenu()
        {
            LinksPersistInfo = new LinksInfo();
        }

        public PopupMenu(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public LinksInfo LinksPersistInfo { get; private set; }

        public BarManager Manager { get; set; }

        public string Name { get; set; }

        /// <summary>显示用的菜单；打开前按链接重建</summary>
        internal ContextMenuStrip Menu
        {
            get
            {
                if (_menu == null)
                {
                    _menu = new ContextMenuStrip();
                    _menu.ImageList = Manager == null ? null : Manager.Images as ImageList;
                    _menu.Opening += delegate
                    {
                        if (LinksPersistInfo.Dirty || _menu.Items.Count == 0)
                        {
                            BarManager.FillMenu(_menu.Items, LinksPersistInfo);
                        }
                    };
                    BarManager.FillMenu(_menu.Items, LinksPersistInfo);
                }
                return _menu;
            }
        }

        /// <summary>在控件的某处弹出</summary>
        public void Show(Control control, Point pos)
        {
            Menu.Show(control, pos);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _menu != null)
            {
                _menu.Dispose();
                _menu = null;
            }
            base.Dispose(disposing);
        }
    }
}
