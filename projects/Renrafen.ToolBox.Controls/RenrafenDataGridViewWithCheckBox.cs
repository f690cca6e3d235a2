// Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox: written from the tools' callers (a grid with a check box column and numbered row headers).
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 带勾选列的表格
    /// Grid that can add a check box column (named "checkBox") and number its visible rows.
    /// </summary>
    public partial class RenrafenDataGridViewWithCheckBox : DataGridView
    {
        /// <summary>
        /// 勾选列的列名
        /// </summary>
        public const string CheckBoxColumnName = "checkBox";

        /// <summary>
        /// 图片列的值为图片数据（byte[]，如异步下载所得）时显示其图片；Mono 的图片格不转换 byte[]。
        /// </summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            byte[] data = e.Value as byte[];
            if (data != null && e.ColumnIndex >= 0 && this.Columns[e.ColumnIndex] is DataGridViewImageColumn)
            {
                e.Value = System.Drawing.Image.FromStream(new System.IO.MemoryStream(data));
                e.FormattingApplied = true;
            }
            base.OnCellFormatting(e);
        }

        /// <summary>
        /// 在第一列加入勾选列（已有时不再加入）；勾选列即选中：勾选即选中该行，选中的行显示为勾选
        /// </summary>
        public void AddCheckBoxColumn()
        {
            if (this.Columns.Contains(CheckBoxColumnName))
            {
                return;
            }
            this.CheckedChangedWithRowSelected = true;
            DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
            column.Name = CheckBoxColumnName;
            column.HeaderText = string.Empty;
            column.Width = 30;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            column.ReadOnly = true;
            this.Columns.Insert(0, column);
        }

        /// <summary>
        /// 给可见行的行头按顺序编号（从1开始）
        /// </summary>
        public void SortRowHeaderIndex()
        {
            int rowIndex = 1;
            for (int i = 0; i < this.Rows.Count; i++)
            {
                if (this.Rows[i].Visible)
                {
                    this.Rows[i].HeaderCell.Value = rowIndex.ToString();
                    rowIndex++;
                }
            }
        }
    }
}
