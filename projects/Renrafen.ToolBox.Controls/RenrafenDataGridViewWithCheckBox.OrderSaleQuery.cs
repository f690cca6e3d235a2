// Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox (the order query tool's calls): inverting the row selection (反选) and the flag that
// tells the grid's SelectionChanged handlers that the selection is being changed from code; written from the order list view that calls them.
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    public partial class RenrafenDataGridViewWithCheckBox
    {
        /// <summary>
        /// 选中行由程序改变中（此时SelectionChanged的处理不必逐行响应）
        /// </summary>
        public bool NotCauseSelectionChanged { get; set; }

        /// <summary>
        /// 反选：选中的行取消选中，未选中的行选中
        /// </summary>
        public void ReverseSelect()
        {
            NotCauseSelectionChanged = true;
            try
            {
                foreach (DataGridViewRow row in this.Rows)
                {
                    row.Selected = !row.Selected;
                }
            }
            finally
            {
                NotCauseSelectionChanged = false;
            }
            this.OnSelectionChanged(System.EventArgs.Empty);
        }
    }
}
