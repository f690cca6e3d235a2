// Stand-in for DevExpress WinForms: namespaces that the program's files name only in using lines (grid, tree list, layout, printing, export, ribbon, docking); each holds one plain type so they resolve.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraGrid
{
    /// <summary>数据表格（WinForms 的 DataGridView）</summary>
    public class GridControl : DataGridView
    {
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>表格列</summary>
    public class GridColumn : DataGridViewTextBoxColumn
    {
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>表格视图的基类</summary>
    public class ColumnView : Component
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>表格视图</summary>
    public class GridView : DevExpress.XtraGrid.Views.Base.ColumnView
    {
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>分栏表格视图</summary>
    public class BandedGridView : DevExpress.XtraGrid.Views.Grid.GridView
    {
    }
}

namespace DevExpress.XtraTreeList
{
    /// <summary>树列表（WinForms 的 TreeView）</summary>
    public class TreeList : TreeView
    {
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>树列表节点</summary>
    public class TreeListNode : TreeNode
    {
    }
}

namespace DevExpress.XtraLayout
{
    /// <summary>布局容器</summary>
    public class LayoutControl : Panel
    {
    }
}

namespace DevExpress.XtraLayout.Utils
{
    /// <summary>布局项的可见性</summary>
    public enum LayoutVisibility
    {
        Always,
        Never
    }
}

namespace DevExpress.XtraPrinting
{
    /// <summary>打印系统</summary>
    public class PrintingSystem : Component
    {
    }
}

namespace DevExpress.XtraPrinting.Control
{
    /// <summary>打印预览控件</summary>
    public class PrintControl : System.Windows.Forms.Control
    {
    }
}

namespace DevExpress.XtraExport
{
    /// <summary>导出提供者</summary>
    public interface IExportProvider
    {
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>带功能区的窗体</summary>
    public class RibbonForm : DevExpress.XtraEditors.XtraForm
    {
    }
}

namespace DevExpress.XtraBars.Docking
{
    /// <summary>停靠面板管理者</summary>
    public class DockManager : Component
    {
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    /// <summary>文档管理者</summary>
    public class DocumentManager : Component
    {
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>编辑器的绘制信息</summary>
    public class BaseEditViewInfo
    {
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>错误提示（WinForms 的 ErrorProvider）</summary>
    public class DXErrorProvider : ErrorProvider
    {
    }
}
