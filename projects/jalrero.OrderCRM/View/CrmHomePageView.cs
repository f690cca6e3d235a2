// CrmHomePageView: the home page that CrmHomePagePresenter shows; no part holds it (nor a copy in another tool), written in its plainest form from
// the presenter's calls: yesterday's sent texts (InitView's count), the ways into 发送记录, 会员管理, 指定号码发送 and 模板, and 免费领取 (GetFreeToReceive,
// ShowMessage, SetBtnEnable).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderCRM.IPresenter;

namespace jalrero.OrderCRM.View
{
    public class CrmHomePageView : XtraUserControl
    {
        private readonly Label lblSendCount = new Label { Location = new Point(20, 20), AutoSize = true, Name = "lblSendCount" };
        private readonly Button btnFree = new Button { Location = new Point(20, 50), Size = new Size(110, 28), Text = "免费领取", Name = "btnFree" };
        private string _userName;

        public ICrmHomePagePresenter Presenter { get; set; }

        public CrmHomePageView()
        {
            Button btnSendLog = Way(20, "发送记录", () => Presenter.OnStartSendLog(_userName, "发送记录", ""));
            Button btnMember = Way(140, "会员管理", () => Presenter.OnStartMemberManageView(_userName, "会员管理", ""));
            Button btnMobile = Way(260, "指定号码发送", () => Presenter.OnStartMobileSenView(_userName, "指定号码发送", ""));
            Button btnTemplate = Way(380, "订单通知", () => Presenter.OnStartTemplateView("订单通知", ""));
            btnFree.Click += (s, e) => Presenter.GetFreeToReceive(_userName, 20);
            Controls.AddRange(new Control[] { lblSendCount, btnFree, btnSendLog, btnMember, btnMobile, btnTemplate });
            Name = "CrmHomePageView";
            Size = new Size(700, 400);
        }

        private Button Way(int x, string text, Action open)
        {
            Button button = new Button { Location = new Point(x, 95), Size = new Size(110, 28), Text = text };
            button.Click += (s, e) => open();
            return button;
        }

        public void InitView(int sendCount, string userName, string isGet)
        {
            _userName = userName;
            lblSendCount.Text = "昨日发送短信：" + sendCount + " 条";
            btnFree.Enabled = !string.Equals(isGet, "true", StringComparison.OrdinalIgnoreCase);
        }

        public void ShowMessage(string message)
        {
            XtraMessageBox.Show(message, "提示", MessageBoxButtons.OK);
        }

        public void SetBtnEnable()
        {
            btnFree.Enabled = false;
        }
    }
}
