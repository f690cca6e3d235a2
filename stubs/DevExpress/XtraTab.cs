// Stand-in for DevExpress WinForms (XtraTab), written from the program's callers: a WinForms TabControl whose pages open and close.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    /// <summary>标签头上的按钮</summary>
    [Flags]
    public enum TabButtons
    {
        None = 0,
        Prev = 1,
        Next = 2,
        Close = 4,
        Default = 8
    }

    /// <summary>标签头按钮何时显示</summary>
    public enum TabButtonShowMode
    {
        Default,
        Always,
        WhenNeeded,
        Never
    }

    /// <summary>选中页已改变的参数</summary>
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }

        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>选中页将要改变的参数；Cancel 为 true 时不换页</summary>
    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page)
            : base(prevPage, page)
        {
        }

        public bool Cancel { get; set; }
    }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    /// <summary>页的外观（页面区与标签头）</summary>
    public class PageAppearance
    {
        public PageAppearance(Control page)
        {
            PageClient = new AppearanceObject(a => AppearanceObject.ApplyTo(page, a));
        }

        public AppearanceObject PageClient { get; private set; }
    }

    /// <summary>标签页</summary>
    public class XtraTabPage : TabPage
    {
        private Image _image;
        private bool _pageVisible = true;
        private XtraTabControl _hiddenFrom;
        private int _hiddenIndex;

        public XtraTabPage()
        {
            Appearance = new PageAppearance(this);
            UseVisualStyleBackColor = true;
        }

        public PageAppearance Appearance { get; private set; }

        /// <summary>标签头上的图标</summary>
        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                XtraTabControl owner = Parent as XtraTabControl;
                if (owner != null)
                {
                    owner.ShowPageImage(this);
                }
            }
        }

        /// <summary>为 false 时标签页从所属控件中拿下，再设为 true 时放回原位</summary>
        public bool PageVisible
        {
            get { return _pageVisible; }
            set
            {
                if (_pageVisible == value)
                {
                    return;
                }
                _pageVisible = value;
                if (!value)
                {
                    XtraTabControl owner = Parent as XtraTabControl;
                    if (owner != null)
                    {
                        _hiddenFrom = owner;
                        _hiddenIndex = owner.TabPages.IndexOf(this);
                        owner.TabPages.Remove(this);
                    }
                }
                else if (_hiddenFrom != null)
                {
                    XtraTabControl owner = _hiddenFrom;
                    _hiddenFrom = null;
                    owner.TabPages.Insert(Math.Min(_hiddenIndex, owner.TabPages.Count), this);
                }
            }
        }
    }

    /// <summary>标签页集合：读写所属标签控件的页</summary>
    public class XtraTabPageCollection : IEnumerable
    {
        private readonly XtraTabControl _owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            _owner = owner;
        }

        private TabControl.TabPageCollection Inner
        {
            get { return _owner.BasePages; }
        }

        public XtraTabPage this[int index]
        {
            get { return (XtraTabPage)Inner[index]; }
        }

        public int Count
        {
            get { return Inner.Count; }
        }

        public void Add(XtraTabPage page)
        {
            Inner.Add(page);
            _owner.ShowPageImage(page);
            _owner.ShowSelectedPage();
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage page in pages)
            {
                Add(page);
            }
        }

        public void Insert(int index, XtraTabPage page)
        {
            Inner.Insert(index, page);
            _owner.ShowPageImage(page);
            _owner.ShowSelectedPage();
        }

        public void Remove(XtraTabPage page)
        {
            Inner.Remove(page);
            _owner.ShowSelectedPage();
        }

        public int IndexOf(XtraTabPage page)
        {
            return Inner.IndexOf(page);
        }

        public IEnumerator GetEnumerator()
        {
            return Inner.GetEnumerator();
        }
    }

    /// <summary>标签控件</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly XtraTabPageCollection _pages;
        private XtraTabPage _current;
        private bool _syncing;

        public XtraTabControl()
        {
            _pages = new XtraTabPageCollection(this);
            Appearance = new AppearanceObject(a => AppearanceObject.ApplyTo(this, a));
        }

        internal TabControl.TabPageCollection BasePages
        {
            get { return base.TabPages; }
        }

        public new XtraTabPageCollection TabPages
        {
            get { return _pages; }
        }

        public new AppearanceObject Appearance { get; private set; }

        public BorderStyles BorderStyle { get; set; }

        public string PaintStyleName { get; set; }

        public DefaultBoolean HeaderAutoFill { get; set; }

        public TabButtons HeaderButtons { get; set; }

        public TabButtonShowMode HeaderButtonsShowMode { get; set; }

        /// <summary>选中页（页被移走的当中选中序号可能还未更新，越界时为 null）</summary>
        public XtraTabPage SelectedTabPage
        {
            get
            {
                int index = SelectedIndex;
                return index >= 0 && index < base.TabPages.Count ? base.TabPages[index] as XtraTabPage : null;
            }
            set { SelectedTab = value; }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public event TabPageChangingEventHandler SelectedPageChanging;

        /// <summary>标签头的关闭按钮被点击（WinForms 的标签头没有关闭按钮，调用方也不显示它）</summary>
        public event EventHandler CloseButtonClick;

        /// <summary>点在何处：某页的标签头，或页面区</summary>
        public XtraTabHitInfo CalcHitInfo(Point point)
        {
            for (int i = 0; i < base.TabPages.Count; i++)
            {
                if (GetTabRect(i).Contains(point))
                {
                    return new XtraTabHitInfo(XtraTabHitTest.PageHeader, (XtraTabPage)base.TabPages[i]);
                }
            }
            if (DisplayRectangle.Contains(point))
            {
                return new XtraTabHitInfo(XtraTabHitTest.PageClient, SelectedTabPage);
            }
            return new XtraTabHitInfo(XtraTabHitTest.None, null);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// 增删页后选中序号可能没变而页已换了（Mono 的标签控件这时不显示新页、旧页也不藏起），重选一次把选中页显示出来、其余页藏起。
        /// </summary>
        internal void ShowSelectedPage()
        {
            if (!IsHandleCreated || !Visible)
            {
                return;
            }
            XtraTabPage selected = SelectedTabPage;
            int index = SelectedIndex;
            bool stale = selected != null && !selected.Visible;
            for (int i = 0; i < base.TabPages.Count; i++)
            {
                stale |= i != index && base.TabPages[i].Visible;
            }
            if (!stale)
            {
                return;
            }
            _syncing = true;
            try
            {
                int other = -1;
                for (int i = 0; i < base.TabPages.Count; i++)
                {
                    if (i != index && base.TabPages[i].Visible)
                    {
                        other = i;
                        SelectedIndex = i;
                    }
                }
                if (other < 0)
                {
                    SelectedIndex = base.TabPages.Count > 1 ? (index + 1) % base.TabPages.Count : -1;
                }
                SelectedIndex = index;
            }
            finally
            {
                _syncing = false;
            }
            if (!ReferenceEquals(selected, _current))
            {
                OnSelectedIndexChanged(EventArgs.Empty);
            }
        }

        /// <summary>把页的图标放进本控件的图片列表</summary>
        internal void ShowPageImage(XtraTabPage page)
        {
            if (page.Image == null)
            {
                return;
            }
            if (ImageList == null)
            {
                ImageList = new ImageList();
                ImageList.ColorDepth = ColorDepth.Depth32Bit;
                ImageList.ImageSize = new Size(16, 16);
            }
            string key = "page" + page.GetHashCode();
            if (!ImageList.Images.ContainsKey(key))
            {
                ImageList.Images.Add(key, page.Image);
            }
            page.ImageKey = key;
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (SelectedPageChanging != null && !e.Cancel && !_syncing)
            {
                TabPageChangingEventArgs args = new TabPageChangingEventArgs(_current, e.TabPage as XtraTabPage);
                SelectedPageChanging(this, args);
                e.Cancel = args.Cancel;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (_syncing)
            {
                return;
            }
            XtraTabPage prev = _current;
            _current = SelectedTabPage;
            if (SelectedPageChanged != null && !ReferenceEquals(prev, _current))
            {
                SelectedPageChanged(this, new TabPageChangedEventArgs(prev, _current));
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            ShowSelectedPage();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (ReferenceEquals(e.Control, _current))
            {
                _current = null;
            }
        }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    /// <summary>点中的部位</summary>
    public enum XtraTabHitTest
    {
        None,
        PageHeader,
        PageClient
    }

    /// <summary>点击位置信息</summary>
    public class XtraTabHitInfo
    {
        public XtraTabHitInfo(XtraTabHitTest hitTest, XtraTabPage page)
        {
            HitTest = hitTest;
            Page = page;
        }

        public XtraTabHitTest HitTest { get; private set; }

        public XtraTabPage Page { get; private set; }

        public bool IsValid
        {
            get { return HitTest != XtraTabHitTest.None; }
        }
    }
}
