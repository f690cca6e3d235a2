// Written from its caller (PrintInfoPresenter.ShowRepeatedOrderCodeTips): asks whether records whose order number is chosen more than once are printed again.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Jalrero.OrderCommon.PrintInfo.View
{
    /// <summary>
    /// 重复订单编号提示：确定（OK）全部重新打印，取消（Cancel）不打印
    /// </summary>
    public class ShowRepeatedOrderCodeTips : XtraForm
    {
        public ShowRepeatedOrderCodeTips()
        {
            this.Text = "提示";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(360, 110);
            Label label = new Label() { Text = "选中的打印记录中有相同的订单编号，该订单会被重复打印，是否继续打印？", AutoSize = false };
            label.SetBounds(12, 12, 336, 44);
            Button btnOk = new Button() { Text = "继续打印", DialogResult = DialogResult.OK };
            btnOk.SetBounds(172, 70, 84, 26);
            Button btnCancel = new Button() { Text = "取消", DialogResult = DialogResult.Cancel };
            btnCancel.SetBounds(264, 70, 84, 26);
            this.Controls.AddRange(new Control[] { label, btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }
    }
}
