// MelledorTipsView: the Douyin print-component reminder (抖音助手弹窗) that OrdersPrintPresenter.ShowMelledorTips (part 186) shows; no part
// of any tool holds it, written in its plainest form: the reminder and a close button.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace jalrero.DOUYINOrderPrint.View
{
    public class MelledorTipsView : XtraForm
    {
        public MelledorTipsView()
        {
            Text = "抖音助手";
            ClientSize = new Size(380, 110);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(new Label { Text = "打印抖音电子面单前，请先安装并启动抖店打印组件。", Location = new Point(15, 25), AutoSize = true });
            Controls.Add(new SimpleButton { Text = "关闭", Location = new Point(290, 70), Size = new Size(75, 25), DialogResult = DialogResult.OK });
        }
    }
}
