// JDPrintTipsView: the tip that the express-slip window shows before a JD e-waybill print (OrdersPrintPresenter.ShowJDPrintTips);
// no part holds it: written plainly from its callers, a modal notice with one button.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace jalrero.JdOrderPrint.View
{
    /// <summary>
    /// 京东电子面单打印提示
    /// </summary>
    public class JDPrintTipsView : XtraForm
    {
        public JDPrintTipsView()
        {
            Text = "提示";
            ClientSize = new Size(360, 120);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "京东无界电子面单须用京东打印组件打印，请先确认打印组件已启动。", Location = new Point(12, 15), Size = new Size(336, 50) });
            SimpleButton ok = new SimpleButton { Text = "知道了", Location = new Point(273, 82), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
