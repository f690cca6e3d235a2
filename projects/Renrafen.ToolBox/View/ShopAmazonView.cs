/*
 * Shows a modal dialog for adding or editing one shop's account, shop name, key, secret and login
 * fields, and passes the result to a presenter. The two Show methods fill the text boxes, bind a
 * ShopViewEntity and block until the dialog closes. Save copies the trimmed text into that entity
 * and hands it to Presenter.OnSave, which answers through OnSaveSuc or OnSaveFail. The other
 * buttons only forward to the Presenter, so Presenter must be set before the dialog is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using DevExpress.XtraTreeList.Nodes;

namespace Renrafen.ToolBox.View
{
    internal partial class ShopAmazonView : DevExpress.XtraEditors.XtraForm, IShopAmazonView, IViewBase
    {
        /// <summary>
        /// Backing field for ViewEntity; null means a fresh entity is built on the next read.
        /// </summary>
        ShopViewEntity _viewEntity = null;

        public ShopAmazonView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }
        /// <summary>
        /// Passes each entity property name with its text box to RelativePropertyToControl. A null
        /// entity is skipped, which happens when ShowViewForAddShop assigns null.
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;
            viewEntity.RelativePropertyToControl("Acount", this.txtAcount);
            viewEntity.RelativePropertyToControl("ShopName", this.txtShopName);
            viewEntity.RelativePropertyToControl("AppKey", this.txtAppKey);
            viewEntity.RelativePropertyToControl("AppSecret", this.txtAppSecret);            
            viewEntity.RelativePropertyToControl("AwsSecret", this.txtAwsSecret);    
            viewEntity.RelativePropertyToControl("SsUserName", this.txtSsAcount);
            viewEntity.RelativePropertyToControl("SsPwd", this.txtSsPwD);
        }
        /// <summary>
        /// The getter creates and registers an entity on first read. The setter registers whatever
        /// it gets, including null.
        /// </summary>
        ShopViewEntity ViewEntity
        {
            get
            {
                if (this._viewEntity == null)
                {
                    this._viewEntity = new ShopViewEntity();
                    this.RegisterCtlToShopViewEntity(this._viewEntity);
                }
                return this._viewEntity;
            }
            set
            {
                this._viewEntity = value;
                this.RegisterCtlToShopViewEntity(this._viewEntity);
            }
        }
        /// <summary>
        /// Writes into the cached ViewEntity and returns that same instance. In edit mode it is the
        /// object passed to ShowViewForEditShop, so that object is changed in place even if the
        /// save later fails.
        /// </summary>
        private ShopViewEntity GetShopViewEntity()
        {
            this.ViewEntity.ShopName = this.txtShopName.Text.Trim();
            this.ViewEntity.Acount = this.txtAcount.Text.Trim();
            this.ViewEntity.AppKey = this.txtAppKey.Text.Trim();
            this.ViewEntity.AppSecret = this.txtAppSecret.Text.Trim();            
            this.ViewEntity.AwsSecret = this.txtAwsSecret.Text.Trim();   
            this.ViewEntity.SsUserName = this.txtSsAcount.Text.Trim();
            this.ViewEntity.SsPwd = this.txtSsPwD.Text.Trim();      
            this.ViewEntity.SysId = 5;
            return this.ViewEntity;
        }
        public Renrafen.ToolBox.IPresenter.IShopAmazonPresenter Presenter { get; set; }
        /// <summary>
        /// Empties every box and drops the entity, so the first save builds a new one. Returns true
        /// only when OnSaveSuc set DialogResult to OK before closing.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            this.txtAcount.Enabled = true;
            this.txtAcount.Text = "";
            this.txtAppKey.Text = "";
            this.txtAppSecret.Text = "";
            this.txtAwsSecret.Text ="";
            this.txtShopName.Text = "";
            this.txtSsAcount.Text = "";
            this.txtSsPwD.Text = "";
            this.ViewEntity = null;
            this.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Account is read-only here and stays fixed while editing. viewEntity must not be null,
        /// because its fields are read straight away.
        /// </summary>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            this.txtAcount.Enabled = false;
            this.txtAcount.Text = viewEntity.Acount;
            this.txtAppKey.Text = viewEntity.AppKey;
            this.txtAppSecret.Text = viewEntity.AppSecret;
            this.txtAwsSecret.Text = viewEntity.AwsSecret; 
            this.txtShopName.Text = viewEntity.ShopName;
            this.txtSsAcount.Text = viewEntity.SsUserName;
            this.txtSsPwD.Text = viewEntity.SsPwd;
            this.ViewEntity = viewEntity;
            this.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
                return true;
            else
                return false;
        }
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;
            object reasionCode;
            string error = viewEntity.GetError(out reasionCode);
            ErrInfoShow.ShowError(this.ViewEntity);
            // A purchase prompt is opened only when the error text contains "订购". It uses the
            // configured URL, or the built-in default if none is set, and appends secId from
            // SsSequence.
            if (!string.IsNullOrEmpty(error) && error.IndexOf("订购") >= 0)
            {
                string url = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Url", "orderAmazon");
                if (string.IsNullOrEmpty(url))
                    url = "http://www.shop-service.example/services/Service.aspx?id=17";
                url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url, "secId", viewEntity.SsSequence);
                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
            }    
        }
        public void OnSaveSuc()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Saving does not close the dialog; it stays open until the presenter calls OnSaveSuc.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            ShopViewEntity viewEntity = this.GetShopViewEntity();
            this.Presenter.OnSave(viewEntity);
        }
        /// <summary>
        /// Closing a modal form this way leaves DialogResult as Cancel, so the Show methods return
        /// false.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void lnkManualGetApi_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            this.Presenter.OnManualGetApi();
        }      
        private void lnkLinkToRenrafen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Renrafen.ToolBox.Tool.ToolServer.RenrafenData.OpenLinkToRenrafen();
        }

        /// <summary>
        /// Keeps the shop name as "亚马逊_" plus the account while it still follows the account, and
        /// leaves a custom name alone. Example: account "abc" and name "亚马逊_ab" strip to "ab";
        /// "abc" starts with "ab" and 2+1 equals 3, so the name becomes "亚马逊_abc". A deleted
        /// character matches the second test the same way. An empty account matches any one-letter
        /// remainder, so "亚马逊_a" becomes "亚马逊_".
        /// </summary>
        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            string acount = this.txtAcount.Text.Trim();
            string shopName = this.txtShopName.Text.Trim();
            string dfBegin = "亚马逊_";
            // The prefix is matched case-insensitively and only at the start.
            if (shopName.Length >= dfBegin.Length && shopName.IndexOf(dfBegin, StringComparison.OrdinalIgnoreCase)== 0)            
            {
                shopName = shopName.Substring(dfBegin.Length);
            }
            if (shopName.Length == 0 || 
                (acount.IndexOf(shopName, StringComparison.OrdinalIgnoreCase) == 0 && shopName.Length + 1 == acount.Length) || 
                (shopName.IndexOf(acount, StringComparison.OrdinalIgnoreCase) == 0 && shopName.Length == acount.Length + 1))
            {
                this.txtShopName.Text = dfBegin + acount;
            }
        }

        /// <summary>
        /// Same presenter call that the seller-number button's tooltip describes as opening the
        /// help link.
        /// </summary>
        private void btnGetSellerNumer_Click(object sender, EventArgs e)
        {
            this.Presenter.OnManualGetApi();
        }

        private void txtRegister_Click(object sender, EventArgs e)
        {
            this.Presenter.OnRegister();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            this.Presenter.OnFindPwd();
        }
    }
}
