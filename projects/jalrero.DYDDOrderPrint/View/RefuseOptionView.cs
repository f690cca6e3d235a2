// RefuseOptionView: the dialog in which BacthAddressConfirm takes the refusal of a buyer's address change (approved: the code it stores on the order,
// 1 = 不同意 as the service sends it; textapproved: the text shown in the list); no part of any tool holds it, written in the plainest form those calls need.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.DYDDOrderPrint.View
{
    public class RefuseOptionView : XtraForm
    {
        private TextBox txtReason;

        /// <summary>审核结果代码（取消时为null）</summary>
        public string approved;

        /// <summary>审核结果文字</summary>
        public string textapproved;

        public RefuseOptionView()
        {
            Text = "拒绝修改地址";
            ClientSize = new Size(320, 120);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "拒绝原因：", Location = new Point(10, 15), AutoSize = true });
            txtReason = new TextBox { Text = "不同意", Location = new Point(80, 12), Size = new Size(225, 21) };
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(150, 80), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(230, 80), Size = new Size(75, 25) };
            btnOk.Click += delegate { approved = "1"; textapproved = txtReason.Text; DialogResult = DialogResult.OK; };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.Add(txtReason);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Icon = ToolServer.ToolBoxIcon;
        }
    }
}
