// ScanInputView: the 扫描录入 dialog that OrderListPresenter.ShowScan opens (InitialView, then ShowDialog); no part of any tool holds it,
// written in the plainest form those calls need.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.View
{
    public class ScanInputView : XtraForm
    {
        private TextBox txtScan;

        public ScanInputView()
        {
            Text = "扫描录入";
            ClientSize = new Size(420, 120);
            StartPosition = FormStartPosition.CenterParent;
            txtScan = new TextBox { Location = new Point(10, 10), Size = new Size(400, 21) };
            SimpleButton btnClose = new SimpleButton { Text = "关闭", Location = new Point(335, 85), Size = new Size(75, 25) };
            btnClose.Click += delegate { Close(); };
            Controls.Add(txtScan);
            Controls.Add(btnClose);
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitialView()
        {
            txtScan.Text = string.Empty;
        }
    }
}
