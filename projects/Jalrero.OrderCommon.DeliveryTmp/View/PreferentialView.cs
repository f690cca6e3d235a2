/*
 * Modal promotion form that shows a picture, opens the promotion url from the picture or the join
 * button, and closes itself after a set number of seconds. InitView must run before ShowDialog,
 * and the checkbox writes the per-sysId flag that PreferentialPresenter reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DeliveryTmp.View
{
    public partial class PreferentialView : XtraForm
    {
        #region 初始化

        public PreferentialView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public void InitView(string titleName, string url, string imageUrl, int secondTime, int sysId)
        {
            _url = url;
            _sysId = sysId;
            picImage.ImageLocation = imageUrl;
            this.Text = titleName;
            // Interval is in milliseconds, so secondTime 10 gives 10000. Windows Forms timers
            // reject an interval below 1, so secondTime must be at least 1.
            _timer = new Timer { Interval = secondTime * 1000 };
            _timer.Tick += _timer_Tick;
            _timer.Start();
        }

        public void InitView(string titleName, string url, Image image, int secondTime, int sysId)
        {
            _url = url;
            _sysId = sysId;
            picImage.Image = image;
            this.Text = titleName;
            _timer = new Timer { Interval = secondTime * 1000 };
            _timer.Tick += _timer_Tick;
            _timer.Start();
        }

        #endregion

        #region

        void _timer_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps the tick from firing again while the form closes, and the
            // closing handler then disposes the timer.
            _timer.Stop();
            this.Close();
        }

        private void picImage_Click(object sender, EventArgs e)
        {
            // An empty or null url makes the click do nothing.
            if (!string.IsNullOrEmpty(_url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(_url);
            }
        }

        private void btnJoinAction_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(_url);
            }
        }

        #endregion

        /// <summary>
        /// Writes "true" when checked and "false" when cleared, under the same
        /// AppConfig/preferentialShow/preferentialShow+sysId key the presenter checks. A checked
        /// box therefore stops the next Start from showing this promotion.
        /// </summary>
        private void chkShow_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShow.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig",
                                                         "preferentialShow",
                                                         "preferentialShow" + _sysId,
                                                         "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig",
                                                         "preferentialShow",
                                                         "preferentialShow" + _sysId,
                                                         "false");
            }
        }

        private void PreferentialView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close path (timer, button or title bar) and nulls the field, so the
            // timer is released only once.
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
