namespace Renrafen.ToolBox.View
{
    partial class SettleAccountsView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.btnBackHome = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddPoint = new DevExpress.XtraEditors.SimpleButton();
            this.webBrowserAccounts = new Renrafen.ToolBox.Engine.MyWebBrowser();
            this.SuspendLayout();
            // 
            // btnBackHome
            // 
            this.btnBackHome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBackHome.Location = new System.Drawing.Point(447, 0);
            this.btnBackHome.Name = "btnBackHome";
            this.btnBackHome.Size = new System.Drawing.Size(78, 30);
            this.btnBackHome.TabIndex = 5;
            this.btnBackHome.Text = "返回首页";
            this.btnBackHome.Visible = false;
            this.btnBackHome.Click += new System.EventHandler(this.btnAddNewShop_Click);
            // 
            // btnAddPoint
            // 
            this.btnAddPoint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddPoint.Location = new System.Drawing.Point(547, 0);
            this.btnAddPoint.Name = "btnAddPoint";
            this.btnAddPoint.Size = new System.Drawing.Size(134, 30);
            this.btnAddPoint.TabIndex = 6;
            this.btnAddPoint.Text = "添加新合作网点信息";
            this.btnAddPoint.Visible = false;
            this.btnAddPoint.Click += new System.EventHandler(this.btnAddPoint_Click);
            // 
            // webBrowserAccounts
            // 
            this.webBrowserAccounts.AlertConfirm = false;
            this.webBrowserAccounts.AllowAlertInfo = true;
            this.webBrowserAccounts.AllowNewWindow = false;
            this.webBrowserAccounts.Border3DEnabled = false;
            this.webBrowserAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserAccounts.DocumentSource = "<HTML><HEAD></HEAD>\r\n<BODY></BODY></HTML>";
            this.webBrowserAccounts.DocumentTitle = "";
            this.webBrowserAccounts.DownloadActiveX = true;
            this.webBrowserAccounts.DownloadFrames = true;
            this.webBrowserAccounts.DownloadImages = true;
            this.webBrowserAccounts.DownloadJava = true;
            this.webBrowserAccounts.DownloadScripts = true;
            this.webBrowserAccounts.DownloadSounds = true;
            this.webBrowserAccounts.DownloadVideo = true;
            this.webBrowserAccounts.FileDownloadDirectory = "C:\\Users\\admin\\Documents\\";
            this.webBrowserAccounts.InserJsCodeWhenDocumentComplete = true;
            this.webBrowserAccounts.IsLeftMouseClicked = false;
            this.webBrowserAccounts.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserAccounts.Location = new System.Drawing.Point(0, 0);
            this.webBrowserAccounts.LocationUrl = "about:blank";
            this.webBrowserAccounts.Name = "webBrowserAccounts";
            this.webBrowserAccounts.NeedInsertJSCode = true;
            this.webBrowserAccounts.ObjectForScripting = this.webBrowserAccounts;
            this.webBrowserAccounts.OffLine = false;
            this.webBrowserAccounts.RegisterAsBrowser = false;
            this.webBrowserAccounts.RegisterAsDropTarget = false;
            this.webBrowserAccounts.RegisterForInternalDragDrop = true;
            this.webBrowserAccounts.ScrollBarsEnabled = true;
            this.webBrowserAccounts.SendSourceOnDocumentCompleteWBEx = false;
            this.webBrowserAccounts.Silent = true;
            this.webBrowserAccounts.Size = new System.Drawing.Size(972, 600);
            this.webBrowserAccounts.TabIndex = 7;
            this.webBrowserAccounts.Text = "myWebBrowser1";
            this.webBrowserAccounts.TextSize = IfacesEnumsStructsClasses.TextSizeWB.Medium;
            this.webBrowserAccounts.UseInternalDownloadManager = true;
            this.webBrowserAccounts.WBDOCDOWNLOADCTLFLAG = 112;
            this.webBrowserAccounts.WBDOCHOSTUIDBLCLK = IfacesEnumsStructsClasses.DOCHOSTUIDBLCLK.DEFAULT;
            this.webBrowserAccounts.WBDOCHOSTUIFLAG = 262276;
            // 
            // SettleAccountsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowserAccounts);
            this.Controls.Add(this.btnAddPoint);
            this.Controls.Add(this.btnBackHome);
            this.Name = "SettleAccountsView";
            this.Size = new System.Drawing.Size(972, 600);
            this.Resize += new System.EventHandler(this.SettleAccountsView_Resize);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnBackHome;
        private DevExpress.XtraEditors.SimpleButton btnAddPoint;
        private Renrafen.ToolBox.Engine.MyWebBrowser webBrowserAccounts;
    }
}
