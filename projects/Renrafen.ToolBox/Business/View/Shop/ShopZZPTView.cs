/*
 * Drives a dialog for setting up a shop on a chosen platform. ShowViewForAddShop and
 * ShowViewForEditShop fill the platform combo from Presenter.GetZZPTSysList and block in
 * ShowDialog. Changing the combo selection looks up the matching UserInfoResponse in
 * Presenter.UserInfoList, keeps it in _userInfoResponse and turns the service-account controls on
 * or off from its PayType and Status. btnSave_Click reads that record, checks the platform login
 * through Presenter.CheckedLogin, fills ViewEntity and passes it to Presenter.OnSave. The
 * presenter answers through OnSaveSuc or OnSaveFail, and the Show methods return true only when
 * OnSaveSuc has set DialogResult to OK.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool;
using csExWB;
using ZZPTSDK.response;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Collections.Generic;
namespace Renrafen.ToolBox.Business.View.Shop
{
    internal partial class ShopZZPTView : DevExpress.XtraEditors.XtraForm, IShopZZPTView, IViewBase
    {
        /// <summary>
        /// Backing field for ViewEntity. It is null until the property getter creates an entity or
        /// a caller assigns one.
        /// </summary>
        ShopViewEntity _viewEntity = null;
        #region Private Method

        /// <summary>
        /// Platform record for the current combo selection. The selection handler and the
        /// two-argument SetCbxSysInfo set it, and the save and order buttons read it; a failed
        /// lookup keeps the earlier record.
        /// </summary>
        ZZPTSDK.response.UserInfoResponse _userInfoResponse = null;
        /// <summary>
        /// Links each entity property name to its edit control. A null entity is skipped, so the
        /// ViewEntity = null reset in add mode links nothing until the getter builds a new entity.
        /// </summary>
        private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;
            viewEntity.RelativePropertyToControl("Acount", txtAcount);
            viewEntity.RelativePropertyToControl("AwsSecret", txtPwd);
            viewEntity.RelativePropertyToControl("SsUserName", txt_renrafenUserName);
            viewEntity.RelativePropertyToControl("SsPwd", txt_renrafenPwd);
            viewEntity.RelativePropertyToControl("ShopName", txtShopName);
        }

        /// <summary>
        /// The getter creates and links a new entity on first read. The setter links whatever is
        /// assigned, and assigning null makes the next read start fresh.
        /// </summary>
        private ShopViewEntity ViewEntity
        {
            get
            {
                if (_viewEntity == null)
                {
                    _viewEntity = new ShopViewEntity();
                    this.RegisterCtlToShopViewEntity(_viewEntity);
                }
                return _viewEntity;
            }
            set
            {
                _viewEntity = value;
                this.RegisterCtlToShopViewEntity(_viewEntity);
            }
        }
        #endregion
        #region Event
        /// <summary>
        /// Opens the order page for the ServiceId of the selected platform record.
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            string url = string.Format("http://www.vendor.example/services/Service.aspx?id={0}", _userInfoResponse.ServiceId);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        /// <summary>
        /// 不需要先校验，直接保存。
        /// 保存时会校验
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Checks run in order: platform, account, then password. Status 2 also needs a service
            // account, and PayType above 1 with Status above 2 needs both account and password.
            // For example, PayType 2, Status 3 and an empty service password shows a message and
            // saves nothing.
            string sellerAccount = "";
            string sellerPwd = "";
            string resultMsg = "";

            if (cbxSysInfo.Text.Trim().Length <= 0)
            {
                XtraMessageBox.Show("请选择对应的平台");
            }
            else if (txtAcount.Text.Trim().Length <= 0)
            {
                XtraMessageBox.Show("请先输入平台账号");
            }
            else if (txtPwd.Text.Trim().Length <= 0)
            {
                XtraMessageBox.Show("请先输入平台密码");
            }
            else
            {

                if (_userInfoResponse.Status == 2)
                {
                    if (txt_renrafenUserName.Text.Trim().Length <= 0)
                    {
                        XtraMessageBox.Show("请先输入服务账号");
                        return;
                    }
                }

                if (_userInfoResponse != null && _userInfoResponse.PayType > 1 && _userInfoResponse.Status > 2)
                {
                    if (txt_renrafenUserName.Text.Trim().Length <= 0)
                    {
                        XtraMessageBox.Show("请先输入服务账号");
                        return;
                    }
                    if (txt_renrafenPwd.Text.Trim().Length <= 0)
                    {
                        XtraMessageBox.Show("请先输入服务密码");
                        return;
                    }
                }

                sellerAccount = txtAcount.Text.Trim();
                sellerPwd = txtPwd.Text.Trim();

                this.ViewEntity.ShopName = txtShopName.Text.Trim();
                this.ViewEntity.Acount = txtAcount.Text.Trim();
                this.ViewEntity.AwsSecret = txtPwd.Text.Trim();

                // Every shop saved through this dialog gets SysId 46.
                this.ViewEntity.SysId = 46;
                this.ViewEntity.SsUserName = txt_renrafenUserName.Text;
                this.ViewEntity.SsPwd = txt_renrafenPwd.Text;
                // With Status 2 the save continues only when the typed service account equals
                // MbrName, and then the stored service password is cleared. Any other name shows
                // the message and stops.
                if (_userInfoResponse.Status == 2)
                {
                    if (_userInfoResponse.MbrName == this.ViewEntity.SsUserName)
                    {
                        this.ViewEntity.SsPwd = "";
                    }
                    else
                    {
                        XtraMessageBox.Show("该平台正处于开发阶段，请联系该平台已确定正式上线时间！");
                        return;
                    }
                   
                }
                
                // The record's AppKey is held encrypted. The decrypted value is used for the login
                // check and is stored below as AppSecret.
                RijndaelCryptThreaSafe rijndaelDecrpyt = new RijndaelCryptThreaSafe("<RIJNDAEL_KEY>", "<RIJNDAEL_IV>");
                string key = rijndaelDecrpyt.DecryptTo(this._userInfoResponse.AppKey);
                // Success needs both a non-empty auth code and an empty resultMsg; otherwise the
                // reason is shown and nothing is saved.
                string authcode = this.Presenter.CheckedLogin(this._userInfoResponse.ApiDomain, sellerAccount, sellerPwd, key
                    , out resultMsg);
                if(authcode != "" && resultMsg == "")
                { 
                   this.ViewEntity.AuthCode = authcode;
                }else {
                    XtraMessageBox.Show("校验平台账号失败，原因：" + resultMsg + ",请确认填写的账号密码是否有效！");
                    return;
                }
                this.ViewEntity.AuthCode = authcode;
                this.ViewEntity.AppSecret = key;
                
                // Copies the platform details into the entity: AppKey receives ServiceCode and
                // UserId receives ServiceId.
                this.ViewEntity.ServiceCode = _userInfoResponse.ServiceCode;
                this.ViewEntity.ApiDomain = _userInfoResponse.ApiDomain;
                this.ViewEntity.AppKey = _userInfoResponse.ServiceCode;
                this.ViewEntity.UserId = _userInfoResponse.ServiceId;
                ShopViewEntity viewEntity = this.ViewEntity;
                
                // The result comes back asynchronously through OnSaveSuc or OnSaveFail, not as a
                // return value.
                this.Presenter.OnSave(viewEntity);
                

            }

        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Rebuilds the shop name as the combo text plus the trimmed account when the shop name is
        /// empty or differs in length from the account by one character under the prefix tests
        /// below. For example, an empty shop name, combo text "X" and account "abc" give "Xabc".
        /// </summary>
        private void txtAcount_EditValueChanged(object sender, EventArgs e)
        {
            string nickname = txtAcount.Text.Trim();
            if (txtShopName.Text.Trim().Length <= 0 ||
                    (nickname.IndexOf(txtPwd.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0
                    && txtShopName.Text.Trim().Length + 1 == nickname.Length) ||
                    (txtShopName.Text.Trim().IndexOf(nickname, StringComparison.OrdinalIgnoreCase) == 0
                    && txtShopName.Text.Trim().Length == nickname.Length + 1))
            {
                txtShopName.Text = cbxSysInfo.Text + nickname;
            }
        }
        #endregion
       

        private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = @"http://www.vendor.example/help/4110.html";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_regist_Click(object sender, EventArgs e)
        {
            string url = "http://www.vendor.example/Reg.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btn_getSecretBack_Click(object sender, EventArgs e)
        {
            string url = "http://www.vendor.example/RegPsw.aspx";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Returns whole seconds since 1970-01-01 as a string, without regard to the time's Kind;
        /// 1970-01-01 00:01:40 gives "100".
        /// </summary>
        private string GetTimeStamp(DateTime time)
        {
            return Convert.ToInt64((time - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }
#region 帮助链接
        /// <summary>
        /// Opens whatever linkLabel1 shows, so the PlatSite text set on selection decides the
        /// target.
        /// </summary>
        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = this.linkLabel1.Text;
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
#endregion

        /// <summary>
        /// Opens the address currently shown in linkLabel2.
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = this.linkLabel2.Text;
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        #region 平台设置
        /// <summary>
        /// Status 2 wins over enable: only the service-account box is enabled and the password box
        /// and three buttons are disabled. Any other status makes all five controls follow enable.
        /// </summary>
        private void SetControlEnable(bool enable, int statue)
        {
            if (statue == 2)
            {
                this.txt_renrafenUserName.Enabled = true;
                this.btn_getSecretBack.Enabled = false;
                this.btn_regist.Enabled = false;
                this.btnOrder.Enabled = false;
                this.txt_renrafenPwd.Enabled = false;
            }
            else
            {
                this.txt_renrafenUserName.Enabled = enable;
                this.txt_renrafenPwd.Enabled = enable;
                this.btn_getSecretBack.Enabled = enable;
                this.btn_regist.Enabled = enable;
                this.btnOrder.Enabled = enable;
            }
        }
        /// <summary>
        /// Binds the platform list and selects its first item. The record lookup then happens in
        /// cbxSysInfo_SelectedValueChanged; an empty or null list selects nothing.
        /// </summary>
        private void SetCbxSysInfo(IList<BeanWithImg> bwIList)
        {
            this.cbxSysInfo.DataSource = bwIList;

            if (bwIList != null && bwIList.Count > 0)
            {
                this.cbxSysInfo.SelectedValue = bwIList[0].Value;
            }

        }
        /// <summary>
        /// Selects appKey, then encrypts it so it can match the encrypted AppKey values in
        /// UserInfoList. Returns the record's PayType, or 0 when none matches. A PayType other than
        /// 1 or 2 leaves the control states unchanged here.
        /// </summary>
        private int SetCbxSysInfo(IList<BeanWithImg> bwIList, string appKey)
        {
            this.cbxSysInfo.DataSource = bwIList;
            this.cbxSysInfo.SelectedValue = appKey;
            RijndaelCryptThreaSafe rdCrypt = new RijndaelCryptThreaSafe("<RIJNDAEL_KEY>", "<RIJNDAEL_IV>");
            appKey = rdCrypt.EncryptTo(appKey);
            var result = (this.Presenter.UserInfoList as List<UserInfoResponse>).Find(p => p.AppKey == appKey);
            if (result != null)
            {
                _userInfoResponse = result;
                this.linkLabel1.Text = result.PlatSite;
                if (result.PayType == 1)
                {
                    SetControlEnable(false, result.Status);
                }
                else if (result.PayType == 2)
                {
                    SetControlEnable(true, result.Status);
                }
                return result.PayType;
            }
            else { return 0;}
            
        }

        /// <summary>
        /// Matches the selected value as a string against AppKey. PayType 1 disables the service
        /// controls, 2 enables them, and any other value takes the Status 2 path. No match leaves
        /// the earlier record and control states in place.
        /// </summary>
        private void cbxSysInfo_SelectedValueChanged(object sender, EventArgs e)
        {
            string appKey = DataConvert.ToString(this.cbxSysInfo.SelectedValue);
            var result = (this.Presenter.UserInfoList as List<UserInfoResponse>).Find(p => p.AppKey == appKey);
            if (result != null)
            {
                _userInfoResponse = result;
                this.linkLabel1.Text = result.PlatSite;
                if (result.PayType == 1)
                {
                    SetControlEnable(false, result.Status);
                }
                else if (result.PayType == 2)
                {
                    SetControlEnable(true, result.Status);
                }
                else
                {
                    SetControlEnable(false, 2);
                }
            }
        } 

        /// <summary>
        /// Disposes the designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        /// <summary>
        /// Builds the designer controls, then sets the shared toolbox icon.
        /// </summary>
        public ShopZZPTView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Setting OK makes the pending ShowDialog in a Show method return true.
        /// </summary>
        public void OnSaveSuc()
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Returns on a null argument; otherwise it shows the errors held by this view's own
        /// ViewEntity.
        /// </summary>
        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            if (viewEntity == null)
                return;
            ErrInfoShow.ShowError(this.ViewEntity);
        }
        /// <summary>
        /// Clears all inputs, loads the platform list and drops the old entity before showing.
        /// Returns true only when the save succeeded.
        /// </summary>
        public bool ShowViewForAddShop()
        {
            this.txtAcount.Text = "";
            this.txtPwd.Text = "";
            this.txt_renrafenUserName.Text = "";
            this.txt_renrafenPwd.Text = "";
            this.txtShopName.Text = "";
            var bwIList = this.Presenter.GetZZPTSysList();
            this.SetCbxSysInfo(bwIList);

            this.ViewEntity = null;

            this.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Locks the account box and fills it from the given entity. It selects the platform by the
        /// entity's AppSecret, where a save stored the decrypted key, and binds that entity so a
        /// save writes into it.
        /// </summary>
        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            this.txtAcount.Enabled = false;

            this.txtAcount.Text = viewEntity.Acount;
            this.txtPwd.Text = viewEntity.AwsSecret;
            this.txt_renrafenUserName.Text = viewEntity.SsUserName;
            this.txt_renrafenPwd.Text = viewEntity.SsPwd;
            this.txtShopName.Text = viewEntity.ShopName;
            var bwIList = this.Presenter.GetZZPTSysList();
            this.SetCbxSysInfo(bwIList,viewEntity.AppSecret);
            this.ViewEntity = viewEntity;

            this.ShowDialog();
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Must be set before any Show method or selection change, because those read
        /// GetZZPTSysList and UserInfoList from it.
        /// </summary>
        public Renrafen.ToolBox.Business.IPresenter.Shop.IShopZZPTPresenter Presenter
       {
           get;
           set;
       }
        
    }
}
