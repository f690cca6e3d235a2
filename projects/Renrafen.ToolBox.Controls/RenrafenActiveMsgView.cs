using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 轮播消息：按间隔依次显示消息，点击打开消息的链接（键为显示文字，值为链接）
    /// Shows the messages one after the other at the given interval; clicking one opens its link.
    /// </summary>
    public class RenrafenActiveMsgView : UserControl
    {
        private LinkLabel _link;
        private Timer _timer;
        private List<KeyValuePair<string, string>> _msgs = new List<KeyValuePair<string, string>>();
        private int _index = -1;

        public RenrafenActiveMsgView()
        {
            _link = new LinkLabel();
            _link.Dock = DockStyle.Fill;
            _link.TextAlign = ContentAlignment.MiddleLeft;
            _link.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkClicked);
            this.Controls.Add(_link);
            _timer = new Timer();
            _timer.Tick += delegate { ShowNext(); };
        }

        /// <summary>
        /// 设置轮播间隔（毫秒）和消息，立即显示第一条
        /// </summary>
        public void InitView(int interval, IDictionary<string, string> dicMsg)
        {
            _timer.Stop();
            _msgs = dicMsg == null ? new List<KeyValuePair<string, string>>() : new List<KeyValuePair<string, string>>(dicMsg);
            _index = -1;
            ShowNext();
            if (_msgs.Count > 1)
            {
                _timer.Interval = Math.Max(interval, 100);
                _timer.Start();
            }
        }

        private void ShowNext()
        {
            if (_msgs.Count == 0)
            {
                _link.Text = string.Empty;
                return;
            }
            _index = (_index + 1) % _msgs.Count;
            _link.Text = _msgs[_index].Key;
        }

        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_index >= 0 && _index < _msgs.Count && !string.IsNullOrEmpty(_msgs[_index].Value))
            {
                try
                {
                    System.Diagnostics.Process.Start(_msgs[_index].Value);
                }
                catch (Exception)
                {
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
