// Shell view missing from the first commit (opened by KdnCustomMessageShowPresenter): the Kdniao credit notice in the screen's lower right corner.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Business.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 快递鸟授信提醒：显示授信额度和会员编号，“立即开通”以保存的账号提交订购
    /// </summary>
    public class KdnCustomMessaeShowView : XtraForm
    {
        private Label lblMessage;

        public KdnCustomMessaeShowView()
        {
            this.Text = "快递鸟活动";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = new Size(320, 140);
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;

            this.lblMessage = new Label();
            this.lblMessage.Location = new Point(12, 12);
            this.lblMessage.Size = new Size(296, 70);
            this.Controls.Add(this.lblMessage);

            SimpleButton btnBuy = new SimpleButton();
            btnBuy.Text = "立即开通";
            btnBuy.Location = new Point(120, 95);
            btnBuy.Size = new Size(90, 28);
            btnBuy.Click += delegate
            {
                ObjectGetter.GetPresenter<IKdnCustomMessageShowPresenter>().SendBuyOrder(new Dictionary<string, string>());
                this.Close();
            };
            this.Controls.Add(btnBuy);

            Rectangle mainScreen = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(mainScreen.Right - this.Width, mainScreen.Bottom - this.Height - 10);
        }

        /// <summary>
        /// 显示提醒
        /// </summary>
        /// <param name="type">提醒类型（1：授信额度）</param>
        /// <param name="creditAmount">授信额度</param>
        /// <param name="memberCode">快递鸟会员编号</param>
        public void InitView(int type, decimal creditAmount, string memberCode)
        {
            this.lblMessage.Text = "您的快递鸟授信额度：" + creditAmount.ToString("0.00") + " 元"
                + (string.IsNullOrEmpty(memberCode) ? string.Empty : "\r\n会员编号：" + memberCode);
            this.Show();
        }
    }
}
