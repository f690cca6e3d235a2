// Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox (second half): the switches the order modules set on the grid (check box column shown, check boxes following the selected rows, totals in the corner cell), written from their callers;
// with check boxes following the selection (on wherever AddCheckBoxColumn adds the column) a click on a row's check box (de)selects that row alone;
// a right button press keeps the selection (after the CellMouseDown handlers), as .NET does (Mono selects that row alone);
// columns left of an added frozen column are frozen, as .NET does (Mono does not).
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    public partial class RenrafenDataGridViewWithCheckBox
    {
        private bool _checkBoxColumnVisible = true;
        private bool _checkedChangedWithRowSelected;
        private bool _dispalyTotalInfo;

        /// <summary>
        /// 勾选列是否显示
        /// </summary>
        public bool CheckBoxColumnVisible
        {
            get { return _checkBoxColumnVisible; }
            set
            {
                _checkBoxColumnVisible = value;
                if (this.Columns.Contains(CheckBoxColumnName))
                {
                    this.Columns[CheckBoxColumnName].Visible = value;
                }
            }
        }

        /// <summary>
        /// 选中行时勾选该行（未选中的行取消勾选）
        /// </summary>
        public bool CheckedChangedWithRowSelected
        {
            get { return _checkedChangedWithRowSelected; }
            set { _checkedChangedWithRowSelected = value; }
        }

        /// <summary>
        /// 在左上角单元格显示 已勾选数/总行数
        /// </summary>
        public bool DispalyTotalInfo
        {
            get { return _dispalyTotalInfo; }
            set { _dispalyTotalInfo = value; }
        }

        private bool _keepSelection;

        /// <summary>
        /// 勾选跟随选中时，单击行的勾选格只切换该行的选中（其他行不变），勾选随之改变
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo hit = this.HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Left && _checkedChangedWithRowSelected && hit.RowIndex >= 0 && hit.ColumnIndex >= 0 && this.Columns[hit.ColumnIndex].Name == CheckBoxColumnName)
            {
                this.Rows[hit.RowIndex].Selected = !this.Rows[hit.RowIndex].Selected;
                return;
            }
            base.OnMouseDown(e);
            _keepSelection = false;
        }

        /// <summary>
        /// 右键按下时，CellMouseDown 处理之后选择不变（.NET 如此；Mono 只留按下的行选中），右键菜单作用于所有选中的行
        /// </summary>
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseDown(e);
            _keepSelection = e.Button == MouseButtons.Right;
        }

        protected override void SetSelectedRowCore(int rowIndex, bool selected)
        {
            if (!_keepSelection) base.SetSelectedRowCore(rowIndex, selected);
        }

        /// <summary>
        /// 冻结列左侧的列随之冻结（.NET 如此；Mono 不冻结，列表按冻结列保留的勾选列会被移去）
        /// </summary>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            foreach (DataGridViewColumn column in this.Columns)
            {
                if (e.Column.Frozen && column.DisplayIndex < e.Column.DisplayIndex) column.Frozen = true;
            }
        }

        protected override void OnSelectionChanged(System.EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (_checkedChangedWithRowSelected && this.Columns.Contains(CheckBoxColumnName))
            {
                foreach (DataGridViewRow row in this.Rows)
                {
                    row.Cells[CheckBoxColumnName].Value = row.Selected;
                }
            }
            if (_dispalyTotalInfo)
            {
                int checkedCount = 0;
                foreach (DataGridViewRow row in this.Rows)
                {
                    if (this.Columns.Contains(CheckBoxColumnName) && true.Equals(row.Cells[CheckBoxColumnName].Value)) checkedCount++;
                }
                this.TopLeftHeaderCell.Value = checkedCount + "/" + this.Rows.Count;
            }
        }
    }
}
