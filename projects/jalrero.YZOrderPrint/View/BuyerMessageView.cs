// BuyerMessageView: the free-order tool's copy (projects/jalrero.WeldeNo/View), itself the Kuaishou tool's: the buyer message setting dialog of
// BuyerMessagePresenter (no part of this tool holds it), one choice shown as saved, handed to SetBuyerMessage on OK.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.YZOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.YZOrderPrint.View
{
    public class BuyerMessageView : XtraForm
    {
        private readonly CheckBox chkShowMessage = new CheckBox { Text = "打印时显示买家留言", Location = new Point(20, 20), AutoSize = true };

        public IBuyerMessagePresenter Presenter { get; set; }

        public BuyerMessageView()
        {
            Text = "买家留言";
            ClientSize = new Size(300, 100);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(120, 60), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(205, 60), Size = new Size(75, 25) };
            btnOk.Click += btnOk_Click;
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.Add(chkShowMessage);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Icon = ToolServer.ToolBoxIcon;
            Load += delegate { chkShowMessage.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true")); };
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Presenter.SetBuyerMessage(chkShowMessage.Checked);
            DialogResult = DialogResult.OK;
        }
    }
}
