// MelledorTipsView: the daily tip that the express-slip window shows before a Douyin e-waybill print (OrdersPrintPresenter.ShowMelledorTips);
// no part holds it: written plainly from its callers, a modal notice with one button.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace jalrero.DYDDOrderPrint.View
{
    /// <summary>
    /// 抖音电子面单提示
    /// </summary>
    public class MelledorTipsView : XtraForm
    {
        public MelledorTipsView()
        {
            Text = "提示";
            ClientSize = new Size(360, 120);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "抖音电子面单只能用菜鸟或抖音组件打印，请先确认打印组件已启动。", Location = new Point(12, 15), Size = new Size(336, 50) });
            SimpleButton ok = new SimpleButton { Text = "知道了", Location = new Point(273, 82), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
