// Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox (the members the order lists call that neither half holds: reverse the selection,
// and the flag that tells the lists' SelectionChanged handlers to skip the changes this does), written from their callers (Douyin order tool, part 223 and others).
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    public partial class RenrafenDataGridViewWithCheckBox
    {
        /// <summary>
        /// 为true时，表格的选择变化由表格自己引起（反选中），列表的SelectionChanged处理跳过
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
            OnSelectionChanged(System.EventArgs.Empty);
        }
    }
}
