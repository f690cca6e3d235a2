// Stand-in for DevExpress WinForms (localizers and the Chinese localisation pack), written from the program's callers.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>编辑器文字的本地化者；Active 为当前使用的实例</summary>
    public class Localizer
    {
        public static Localizer Active { get; set; } = new Localizer();
    }
}

namespace DevExpress.XtraBars.Localization
{
    /// <summary>工具条文字的本地化者</summary>
    public class BarLocalizer
    {
        public static BarLocalizer Active { get; set; } = new BarLocalizer();
    }
}

namespace DevExpress.XtraGrid.Localization
{
    /// <summary>表格文字的本地化者</summary>
    public class GridLocalizer
    {
        public static GridLocalizer Active { get; set; } = new GridLocalizer();
    }
}

namespace DevExpress.XtraLayout.Localization
{
    /// <summary>布局控件文字的本地化者</summary>
    public class LayoutLocalizer
    {
        public static LayoutLocalizer Active { get; set; } = new LayoutLocalizer();
    }
}

namespace DevExpress.XtraNavBar
{
    /// <summary>导航条文字的本地化者</summary>
    public class NavBarLocalizer
    {
        public static NavBarLocalizer Active { get; set; } = new NavBarLocalizer();
    }
}

namespace DevExpress.XtraTreeList.Localization
{
    /// <summary>树列表文字的本地化者</summary>
    public class TreeListLocalizer
    {
        public static TreeListLocalizer Active { get; set; } = new TreeListLocalizer();
    }
}

namespace DevExpress.LocalizationCHS
{
    /// <summary>编辑器的中文本地化</summary>
    public class XtraEditorsLocalizer : DevExpress.XtraEditors.Controls.Localizer
    {
    }

    /// <summary>工具条的中文本地化</summary>
    public class XtraBarsLocalizer : DevExpress.XtraBars.Localization.BarLocalizer
    {
    }

    /// <summary>表格的中文本地化</summary>
    public class XtraGridLocalizer : DevExpress.XtraGrid.Localization.GridLocalizer
    {
    }

    /// <summary>布局控件的中文本地化</summary>
    public class XtraLayoutLocalizer : DevExpress.XtraLayout.Localization.LayoutLocalizer
    {
    }

    /// <summary>导航条的中文本地化</summary>
    public class XtraNavBarLocalizer : DevExpress.XtraNavBar.NavBarLocalizer
    {
    }

    /// <summary>树列表的中文本地化</summary>
    public class XtraTreeListLocalizer : DevExpress.XtraTreeList.Localization.TreeListLocalizer
    {
    }
}
