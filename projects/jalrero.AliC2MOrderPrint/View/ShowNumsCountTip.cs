// ShowNumsCountTip: no part of this tool holds it; written after the Taobao order tool's ShowNumsCountTip (projects/jalrero.OrderPrint/View/ShowNumsCountTip.cs), in this tool's namespace.
// The prompt that OrderListView's print asks through OrderListPresenter.ShowNumsCountTips when selected orders hold more than one item
// (no part holds it): 全部打印 (Yes) or 只打印单件订单 (No, the answer its caller tests).
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace jalrero.AliC2MOrderPrint.View
{
    public class ShowNumsCountTip : XtraForm
    {
        public ShowNumsCountTip()
        {
            this.Text = "提示";
            this.ClientSize = new Size(360, 110);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(new Label { Text = "选中的订单中有商品数量大于1的订单，是否全部打印？", Location = new Point(15, 15), Size = new Size(330, 40) });
            this.Controls.Add(new Button { Name = "btnYes", Text = "全部打印", Location = new Point(70, 70), Width = 100, DialogResult = DialogResult.Yes });
            this.Controls.Add(new Button { Name = "btnNo", Text = "只打印单件订单", Location = new Point(190, 70), Width = 100, DialogResult = DialogResult.No });
        }
    }
}
