// This module's copy of the tools' OrdertipsView (projects/jalrero.PDDOrderPrint/View/OrdertipsView.cs): the tip that LogisticsSplitSinglePrintPresenter shows when the shop has not subscribed the courier's e-waybill service (no part holds it).
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    public class OrdertipsView : XtraForm
    {
        public OrdertipsView()
        {
            this.Text = "提示";
            this.ClientSize = new Size(360, 110);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(new Label { Text = "店铺尚未订购该快递公司的电子面单服务，请先在菜鸟电子面单平台订购后再打印。", Location = new Point(15, 15), Size = new Size(330, 45) });
            this.Controls.Add(new Button { Name = "btnOK", Text = "知道了", Location = new Point(140, 70), Width = 80, DialogResult = DialogResult.OK });
        }
    }
}
