// Written from its callers (the missing base of every tool page); namespace Renrafen.ToolBox.Tool.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 工具界面基类：每个工具（系统工具和下载的工具）一个，放在主窗体的工具页中
    /// Base of every tool page: the shell creates one per opened tool, sets its code, caption
    /// and arguments, then calls InitialTool and OpenTool; the tool shows its current view in it
    /// through DisplayView.
    /// </summary>
    public abstract class ToolViewBase : UserControl
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 工具名称（工具页标题）
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// 打开工具时的参数
        /// </summary>
        public string[] Args { get; set; }

        /// <summary>
        /// 工具图标
        /// </summary>
        public Image Img { get; set; }

        /// <summary>
        /// 是否允许同一编码的工具以不同参数打开多个工具页
        /// </summary>
        public bool AllowSameCode { get; set; }

        /// <summary>
        /// 初始化工具
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">工具需要更新的基础数据类型</param>
        public abstract void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList);

        /// <summary>
        /// 打开工具
        /// </summary>
        public abstract void OpenTool();

        /// <summary>
        /// 关闭工具
        /// </summary>
        /// <param name="beforeAppExit">是否在程序关闭时调用</param>
        /// <param name="cancelClose">为true时取消关闭</param>
        /// <param name="parms">参数</param>
        public abstract void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms);

        /// <summary>
        /// 在工具页中显示视图，取代当前显示的视图（被取代的视图不释放，可再次显示）
        /// Shows the view in the tool page in place of the one shown so far; the replaced view is
        /// only detached, so it can be shown again.
        /// </summary>
        /// <param name="view">视图</param>
        public void DisplayView(UserControl view)
        {
            if (view == null || this.GetCurrentDisplayView() == view)
            {
                return;
            }
            this.SuspendLayout();
            this.Controls.Clear();
            view.Dock = DockStyle.Fill;
            this.Controls.Add(view);
            this.ResumeLayout();
            view.Show();
            PlaceSharedCells(view);
            LayoutToolStrips(view);
        }

        /// <summary>
        /// Gives a control that its designer put in a table cell already held by another control the cell .NET gives it. .NET lays out a table's
        /// controls that have a cell in the order of their cells (row, then column, sorted by .NET Framework's Array.Sort, a quick sort that keeps
        /// no order among the controls of one cell) and puts one whose cell is taken by an earlier one in the next cells along the row where it
        /// fits, then in the next rows (the designers' Locations show it: 高级查询 beside 漏单查询, 买家留言 before its box). Mono's layout puts it
        /// in the table's first free cell (a column of 2 px: 高级查询 1 px wide and out of reach) or over other controls. It is moved only into
        /// cells that no other control holds, so the others keep their cells.
        /// </summary>
        private static void PlaceSharedCells(Control control)
        {
            foreach (Control child in control.Controls)
            {
                PlaceSharedCells(child);
            }
            TableLayoutPanel table = control as TableLayoutPanel;
            if (table == null)
            {
                return;
            }
            List<Control> placed = new List<Control>();
            int columns = Math.Max(table.ColumnCount, 1);
            int rows = Math.Max(table.RowCount, 1);
            foreach (Control child in table.Controls)
            {
                if (table.GetColumn(child) >= 0 && table.GetRow(child) >= 0)
                {
                    placed.Add(child);
                    columns = Math.Max(columns, table.GetColumn(child) + 1);
                    rows = Math.Max(rows, table.GetRow(child) + 1);
                }
            }
            Control[] order = placed.ToArray();
            QuickSort(table, order, 0, order.Length - 1);
            bool[,] taken = new bool[columns, rows];
            foreach (Control child in order)
            {
                int column = table.GetColumn(child);
                int row = table.GetRow(child);
                int span = Math.Min(table.GetColumnSpan(child), columns);
                int rowSpan = Math.Min(table.GetRowSpan(child), rows - row);
                if (taken[column, row])
                {
                    do
                    {
                        column++;
                        if (column + span > columns)
                        {
                            column = 0;
                            row++;
                        }
                    }
                    while (row + rowSpan <= rows && !Fits(taken, column, row, span, rowSpan));
                    if (row + rowSpan > rows || !placed.TrueForAll(other => other == child || !Overlaps(table, other, column, row, span, rowSpan)))
                    {
                        continue;
                    }
                    table.SetCellPosition(child, new TableLayoutPanelCellPosition(column, row));
                }
                for (int i = 0; i < span && column + i < columns; i++)
                {
                    for (int j = 0; j < rowSpan; j++)
                    {
                        taken[column + i, row + j] = true;
                    }
                }
            }
        }

        private static bool Fits(bool[,] taken, int column, int row, int span, int rowSpan)
        {
            for (int i = 0; i < span; i++)
            {
                for (int j = 0; j < rowSpan; j++)
                {
                    if (taken[column + i, row + j])
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Whether the cells the designer gave a control meet the given cells.
        /// </summary>
        private static bool Overlaps(TableLayoutPanel table, Control control, int column, int row, int span, int rowSpan)
        {
            return table.GetColumn(control) < column + span && column < table.GetColumn(control) + table.GetColumnSpan(control)
                && table.GetRow(control) < row + rowSpan && row < table.GetRow(control) + table.GetRowSpan(control);
        }

        /// <summary>
        /// .NET Framework's Array.Sort of the controls by their cells (its quick sort, median of three), which decides which control of a shared
        /// cell .NET lays out first.
        /// </summary>
        private static void QuickSort(TableLayoutPanel table, Control[] keys, int left, int right)
        {
            Comparison<Control> compare = (a, b) => table.GetRow(a) != table.GetRow(b) ? table.GetRow(a).CompareTo(table.GetRow(b)) : table.GetColumn(a).CompareTo(table.GetColumn(b));
            while (left < right)
            {
                int i = left;
                int j = right;
                int middle = i + ((j - i) >> 1);
                SwapIfGreater(keys, compare, i, middle);
                SwapIfGreater(keys, compare, i, j);
                SwapIfGreater(keys, compare, middle, j);
                Control x = keys[middle];
                do
                {
                    while (compare(keys[i], x) < 0)
                    {
                        i++;
                    }
                    while (compare(x, keys[j]) < 0)
                    {
                        j--;
                    }
                    if (i > j)
                    {
                        break;
                    }
                    if (i < j)
                    {
                        Control key = keys[i];
                        keys[i] = keys[j];
                        keys[j] = key;
                    }
                    i++;
                    j--;
                }
                while (i <= j);
                if (j - left <= right - i)
                {
                    if (left < j)
                    {
                        QuickSort(table, keys, left, j);
                    }
                    left = i;
                }
                else
                {
                    if (i < right)
                    {
                        QuickSort(table, keys, i, right);
                    }
                    right = j;
                }
            }
        }

        private static void SwapIfGreater(Control[] keys, Comparison<Control> compare, int a, int b)
        {
            if (a != b && compare(keys[a], keys[b]) > 0)
            {
                Control key = keys[a];
                keys[a] = keys[b];
                keys[b] = key;
            }
        }

        /// <summary>
        /// Lays out again the tool strips of a view being shown. Under Mono a view's tool strip first lays out at its designed width, before
        /// the view's font scaling widens it: an item that does not fit goes to the strip's overflow, and when the widened strip takes it back
        /// the overflow lays it out once more as it leaves, so it keeps the overflow's place (the strip's start, drawn over the first item,
        /// which keeps the clicks there). A strip of fixed size lays out again only when it is resized, so it is laid out here.
        /// </summary>
        private static void LayoutToolStrips(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is ToolStrip)
                {
                    child.PerformLayout();
                }
                LayoutToolStrips(child);
            }
        }

        /// <summary>
        /// 当前显示的视图；未显示视图时为null
        /// </summary>
        public UserControl GetCurrentDisplayView()
        {
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                UserControl view = this.Controls[i] as UserControl;
                if (view != null)
                {
                    return view;
                }
            }
            return null;
        }
    }
}
