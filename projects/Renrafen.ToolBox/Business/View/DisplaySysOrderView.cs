/*
 * A card control that shows a system name and message, opens a stored URL in the default browser
 * from its link, and copies the group number from its label to the clipboard.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.View
{
    public partial class DisplaySysOrderView : UserControl
    {
        private string _url = "";

        public DisplaySysOrderView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the designer texts, so lblQQ shows the "群号：" prefix only if qq carries it; _url
        /// stays empty until this runs.
        /// </summary>
        public void InitView(string sysName, string msg, string qq, string link)
        {
            lblAuthcodeInfo.Text = sysName;
            lblMsg.Text = msg;
            lblQQ.Text = qq;
            _url = link;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UrlUtil.OpenUrlUseDefaultBrowser(_url);
        }

        private void lblQQ_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(lblQQ.Text.Replace("群号：", "").Trim());
            XtraMessageBox.Show("复制QQ成功！");
        }
    }
}
