// Jalrero.OrderCommon.DeliveryTmp.View.CustomMessageShowView: the pop-up of CustomMessageShowPresenter, written from the presenter's callers (a title colour, lines of content, an optional link, a time to stay).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.DeliveryTmp.View
{
    /// <summary>
    /// 右下角消息提示：停留 stickTime 秒后关闭
    /// </summary>
    public class CustomMessageShowView : Form
    {
        private readonly FlowLayoutPanel _panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true, WrapContents = false };
        private readonly Timer _timer = new Timer();

        public CustomMessageShowView()
        {
            this.Text = "消息提示";
            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Size = new Size(320, 200);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
            this.Controls.Add(_panel);
            _timer.Tick += delegate { Stop(); };
        }

        /// <summary>
        /// 内容：一行一条，有链接时点击打开
        /// </summary>
        public void ShowMessage(IEnumerable<string> lines, string url, int stickTime, Color notifyColor, Color contentColor)
        {
            _panel.Controls.Clear();
            _panel.Controls.Add(new Label { Text = "提示", ForeColor = notifyColor, AutoSize = true });
            foreach (string line in lines)
            {
                Label label = string.IsNullOrEmpty(url) ? new Label() : new LinkLabel();
                label.Text = line;
                label.ForeColor = contentColor;
                label.AutoSize = true;
                label.MaximumSize = new Size(290, 0);
                label.Click += delegate { if (!string.IsNullOrEmpty(url)) UrlUtil.OpenUrlUseDefaultBrowser(url); };
                _panel.Controls.Add(label);
            }
            _timer.Stop();
            if (stickTime > 0)
            {
                _timer.Interval = stickTime * 1000;
                _timer.Start();
            }
            this.Show();
        }

        public void Stop()
        {
            _timer.Stop();
            if (!this.IsDisposed)
            {
                this.Close();
            }
        }
    }
}
