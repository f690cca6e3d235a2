// SMSHomePageView: the tool's home page (首页) that SMSHomePagePresenter shows in the menu view; no part holds it (nor a copy in another tool),
// written in its plainest form from the presenter's calls: the texts sent in the last 3 days, whether order notices are on, and the ways into 订单通知 and 短信群发.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderCRM.IPresenter;

namespace jalrero.OrderCRM.View
{
    public class SMSHomePageView : XtraUserControl
    {
        private Label lblSendCount;
        private Label lblOrderNotice;
        private Button btnOrderNotice;
        private Button btnMass;

        public SMSHomePageView()
        {
            lblSendCount = new Label { Location = new Point(20, 20), AutoSize = true, Name = "lblSendCount" };
            lblOrderNotice = new Label { Location = new Point(20, 50), AutoSize = true, Name = "lblOrderNotice" };
            btnOrderNotice = new Button { Location = new Point(20, 85), Size = new Size(110, 28), Text = "订单通知", Name = "btnOrderNotice" };
            btnMass = new Button { Location = new Point(145, 85), Size = new Size(110, 28), Text = "短信群发", Name = "btnMass" };
            btnOrderNotice.Click += new EventHandler(btnOrderNotice_Click);
            btnMass.Click += new EventHandler(btnMass_Click);
            Controls.AddRange(new Control[] { lblSendCount, lblOrderNotice, btnOrderNotice, btnMass });
            Name = "SMSHomePageView";
            Size = new Size(700, 400);
        }

        public ISMSHomePagePresenter Presenter { get; set; }

        /// <summary>
        /// 显示最近3天的发送条数（发送记录的时间选项 0）和订单通知（模板类型 2：发货通知）是否开启
        /// </summary>
        public void InitView()
        {
            int count = Presenter.GetSendLogTotoalCount("", "0");
            lblSendCount.Text = "最近3天已发送短信：" + count + " 条";
            lblOrderNotice.Text = "发货通知：" + (Presenter.GetIsFunctionWork(2) ? "已开启" : "未开启");
        }

        /// <summary>
        /// 页面无后台线程，关闭时无需停止
        /// </summary>
        public void CloseTread()
        {
        }

        private void btnOrderNotice_Click(object sender, EventArgs e)
        {
            if (Presenter != null)
                Presenter.OnStartView(2);
        }

        private void btnMass_Click(object sender, EventArgs e)
        {
            if (Presenter != null)
                Presenter.OnStartMemberView();
        }
    }
}
