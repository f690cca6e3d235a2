// ScanCodeView: the prompt of the order list's 扫描发货 (BatchSendItemPresenter.StartScanCodeView) for the scanned waybill number; the Pinduoduo
// tool's ScanCodeSendItemView (part 236) works through that tool's presenter members, so this is written in the plainest form the call needs.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.DYDDOrderPrint.View
{
    public class ScanCodeView : XtraForm
    {
        private TextBox txtLogisticNo;

        private ScanCodeView()
        {
            Text = "扫描发货";
            ClientSize = new Size(320, 90);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "运单号：", Location = new Point(10, 15), AutoSize = true });
            txtLogisticNo = new TextBox { Location = new Point(70, 12), Size = new Size(240, 21) };
            SimpleButton btnOk = new SimpleButton { Text = "发货", Location = new Point(155, 52), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(235, 52), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            Controls.Add(txtLogisticNo);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 取得扫描的运单号（取消时为null）
        /// </summary>
        public static string Ask()
        {
            using (ScanCodeView view = new ScanCodeView())
            {
                return view.ShowDialog() == DialogResult.OK ? view.txtLogisticNo.Text.Trim() : null;
            }
        }
    }
}
