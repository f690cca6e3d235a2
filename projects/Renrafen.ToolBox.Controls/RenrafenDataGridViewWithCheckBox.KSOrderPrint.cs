// Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox (the Kuaishou order tool's callers): reverse the row selection (反选), and the switch
// that the order lists read to skip their selection-changed work while code changes the selection.
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    public partial class RenrafenDataGridViewWithCheckBox
    {
        /// <summary>
        /// 为true时，订单列表不处理选中行的改变
        /// </summary>
        public bool NotCauseSelectionChanged { get; set; }

        /// <summary>
        /// 反选：选中的行取消选中，未选中的行选中
        /// </summary>
        public void ReverseSelect()
        {
            foreach (DataGridViewRow row in this.Rows)
            {
                row.Selected = !row.Selected;
            }
        }
    }
}
