// ScanInputView: the 扫描录入 dialog that OrderListPresenter.ShowScan opens (InitialView, then ShowDialog); no part of any tool holds it,
// written in the plainest form those calls need: 拉取录入订单 runs the presenter's GetScanInputOrder (the orders scanned in under the
// user's sign, saved as new orders), then the dialog closes and the list (OrderListView) searches again.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.WeldeNo.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.View
{
    public class ScanInputView : XtraForm
    {
        public ScanInputView()
        {
            Text = "扫描录入";
            ClientSize = new Size(260, 60);
            StartPosition = FormStartPosition.CenterParent;
            SimpleButton btnPull = new SimpleButton { Name = "btnPull", Text = "拉取录入订单", Location = new Point(15, 18), Size = new Size(130, 25) };
            btnPull.Click += delegate
            {
                ObjectGetter.GetPresenter<IOrderListPresenter>().GetScanInputOrder();
                DialogResult = DialogResult.OK;
            };
            SimpleButton btnClose = new SimpleButton { Name = "btnClose", Text = "关闭", Location = new Point(165, 18), Size = new Size(75, 25) };
            btnClose.Click += delegate { Close(); };
            Controls.Add(btnPull);
            Controls.Add(btnClose);
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 初始化界面：无可初始化的内容
        /// </summary>
        public void InitialView()
        {
        }
    }
}
