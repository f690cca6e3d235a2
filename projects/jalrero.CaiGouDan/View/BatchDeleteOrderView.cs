// BatchDeleteOrderView: the order delete confirmation (删除订单) of BatchDeleteOrderPresenter; no part of this tool holds it, as the Taobao tool's
// written copy (projects/jalrero.OrderPrint): on 确定 it hands the deletion to OnDelete and closes with OK.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.View
{
    public class BatchDeleteOrderView : XtraForm
    {
        public jalrero.CaiGouDan.Presenter.BatchDeleteOrderPresenter Presenter { get; set; }

        public BatchDeleteOrderView()
        {
            Text = "删除订单";
            ClientSize = new Size(340, 110);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Label lblInfo = new Label { Text = "确定要删除选中的订单吗？订单删除后不能恢复，\r\n需要时可重新下载。", Location = new Point(15, 15), AutoSize = true };
            SimpleButton btnOk = new SimpleButton { Name = "btnOk", Text = "确定", Location = new Point(165, 70), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(250, 70), Size = new Size(75, 25) };
            btnOk.Click += btnOk_Click;
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.Add(lblInfo);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Icon = ToolServer.ToolBoxIcon;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Presenter.OnDelete();
            DialogResult = DialogResult.OK;
        }
    }
}
