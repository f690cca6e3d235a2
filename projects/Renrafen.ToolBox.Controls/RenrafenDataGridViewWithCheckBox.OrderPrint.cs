// Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox (the member the Taobao order tool's print views call that no other half holds: clear the selection),
// written from its callers (part 137 LogisticsPluralityPrintView, part 037).
namespace Renrafen.ToolBox.Controls
{
    public partial class RenrafenDataGridViewWithCheckBox
    {
        /// <summary>
        /// 全不选：取消所有行的选中
        /// </summary>
        public void ClearSelect()
        {
            this.ClearSelection();
        }
    }
}
