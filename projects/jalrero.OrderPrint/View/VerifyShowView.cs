// The notice that OrdersPrintPresenter shows before printing when a receiver's mobile is longer than 11 characters (no part holds it).
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace jalrero.OrderPrint.View
{
    public class VerifyShowView : XtraForm
    {
        public VerifyShowView()
        {
            this.Text = "提示";
            this.ClientSize = new Size(360, 110);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(new Label { Text = "有订单的收件人手机号码超过11位，请核对后再打印。", Location = new Point(15, 20), Size = new Size(330, 40) });
            this.Controls.Add(new Button { Name = "btnOK", Text = "知道了", Location = new Point(140, 70), Width = 80, DialogResult = DialogResult.OK });
        }
    }
}
