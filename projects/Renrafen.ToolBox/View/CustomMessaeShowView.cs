// Shell view missing from the first commit (opened by CustomMessageShowPresenter): the Pinduoduo activity notice in the screen's lower right corner.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 拼多多活动提醒：每个活动标题下列出其消息，点击消息打开对应的订购地址
    /// </summary>
    public class CustomMessaeShowView : XtraForm
    {
        private FlowLayoutPanel flowLayoutPanel1;

        public CustomMessaeShowView()
        {
            this.Text = "活动提醒";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = new Size(320, 200);
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;

            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.WrapContents = false;
            this.flowLayoutPanel1.AutoScroll = true;
            this.Controls.Add(this.flowLayoutPanel1);

            Rectangle mainScreen = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(mainScreen.Right - this.Width, mainScreen.Bottom - this.Height - 10);
        }

        /// <summary>
        /// 显示活动：外层键为活动标题，内层为 订购地址 → 消息
        /// </summary>
        public void ShowMsg(Dictionary<string, Dictionary<string, string>> dicPddActive)
        {
            this.flowLayoutPanel1.Controls.Clear();
            foreach (KeyValuePair<string, Dictionary<string, string>> active in dicPddActive)
            {
                Label lblTitle = new Label();
                lblTitle.Text = active.Key;
                lblTitle.ForeColor = Color.Red;
                lblTitle.AutoSize = true;
                this.flowLayoutPanel1.Controls.Add(lblTitle);

                foreach (KeyValuePair<string, string> msg in active.Value)
                {
                    LinkLabel lnkMsg = new LinkLabel();
                    lnkMsg.Text = msg.Value;
                    lnkMsg.LinkColor = Color.Blue;
                    lnkMsg.MaximumSize = new Size(290, 0);
                    lnkMsg.AutoSize = true;
                    string url = msg.Key;
                    lnkMsg.LinkClicked += delegate { UrlUtil.OpenUrlUseDefaultBrowser(url); };
                    this.flowLayoutPanel1.Controls.Add(lnkMsg);
                }
            }
            this.Show();
        }
    }
}
