// Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox: the grid's designer options (check box column shown, check follows selection, rows numbered), written from the views that set them.
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    public partial class RenrafenDataGridViewWithCheckBox
    {
        private bool _checkBoxColumnVisible = true;

        /// <summary>
        /// 是否显示勾选列
        /// </summary>
        public bool CheckBoxColumnVisible
        {
            get { return _checkBoxColumnVisible; }
            set
            {
                _checkBoxColumnVisible = value;
                if (value)
                {
                    AddCheckBoxColumn();
                }
                if (Columns.Contains(CheckBoxColumnName))
                {
                    Columns[CheckBoxColumnName].Visible = value;
                }
            }
        }

        /// <summary>
        /// 选中行时勾选该行（其余行取消勾选）
        /// </summary>
        public bool CheckedChangedWithRowSelected { get; set; }

        /// <summary>
        /// 行头显示行号
        /// </summary>
        public bool DispalyTotalInfo { get; set; }

        protected override void OnSelectionChanged(System.EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (CheckedChangedWithRowSelected && Columns.Contains(CheckBoxColumnName))
            {
                foreach (DataGridViewRow row in Rows)
                {
                    row.Cells[CheckBoxColumnName].Value = row.Selected;
                }
            }
        }

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            if (DispalyTotalInfo)
            {
                SortRowHeaderIndex();
            }
        }
    }
}
