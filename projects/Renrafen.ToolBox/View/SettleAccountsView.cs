/*
 * Hosts a web page for the settlement screen and lets that page open links outside the control.
 * InitSettleAccountsView hides the back button and navigates the embedded browser, falling back to
 * a fixed address when no URL is given. The constructor makes this control the browser's scripting
 * object, so page script can call KdnSign, which passes the URL to
 * UrlUtil.OpenUrlUseDefaultBrowser. The hidden back button is stretched across the top edge to the
 * browser's width, at construction and on every resize.
 */
using System;
using System.Windows.Forms;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.View
{
    // 结算界面
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class SettleAccountsView : DevExpress.XtraEditors.XtraUserControl, ISettleAccountsView, IViewBase
    {
        #region 构造方法

        public SettleAccountsView()
        {
            InitializeComponent();

            // Overrides the designer, which points ObjectForScripting at the browser itself;
            // ComVisible on the class lets page script reach this control's public members.
            webBrowserAccounts.ObjectForScripting = this;

            btnBackHome.Location = new System.Drawing.Point(0, 0);
            btnBackHome.Size = new System.Drawing.Size(webBrowserAccounts.Width, btnBackHome.Height);
        }
        #endregion

        #region 界面事件

        public void InitSettleAccountsView(string url)
        {
            btnBackHome.Visible = false;

            if (String.IsNullOrEmpty(url))
            {
                url = "http://www.vendor.example";
            }
            
            webBrowserAccounts.Navigate(url);
        }

        private void webBrowserHelp_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }


        private void webBrowserAccounts_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        #endregion

        #region 按钮事件

        private void btnAddNewShop_Click(object sender, EventArgs e)
        {
        }

        private void SettleAccountsView_Resize(object sender, EventArgs e)
        {
            btnBackHome.Location = new System.Drawing.Point(0, 0);
            btnBackHome.Size = new System.Drawing.Size(webBrowserAccounts.Width, btnBackHome.Size.Height);
        }

        private void btnAddPoint_Click(object sender, EventArgs e)
        {
        
        }

        #endregion

        #region 实现接口的

        [System.Runtime.InteropServices.ComVisible(true)]
        public void KdnSign(string url)
        {
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        #endregion

    }
}
