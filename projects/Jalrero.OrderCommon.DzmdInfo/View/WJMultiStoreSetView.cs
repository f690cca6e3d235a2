/*
 * Edits per-shop, per-carrier waybill settings kept in the user config under section
 * "AppConfig"/"JDAlpha". Each key is built as shopId_companyId_Suffix, so shop 5 with carrier 10
 * gives "5_10_CountCode". InitalView fills the three drop-downs, reads the stored values and picks
 * a layout by the carrier's operation type. Type 1 shows the settlement code and monthly account,
 * and type 2 shows only the outlet code. Choosing another carrier repeats that choice through the
 * selection handler, and the visible controls plus lblName's text are the state btnOK reads to
 * decide what to check and which keys to write.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public partial class WJMultiStoreSetView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Must be assigned before InitalView, because InitalShipCompany asks it for the carrier
        /// list.
        /// </summary>
        public ISetAlphaInfoPresenter Presenter;
        public WJMultiStoreSetView()
        {
            InitializeComponent();
        }
        //初始化界面
        public void InitalView(int shopId,int companyId)
        {
            // The carrier id is mapped to a logistics company, then to a code, then to an
            // operation type; only the values 1 and 2 get a layout below.
            var operationType = JdAlphaProviderGetter.GetOperationType(JdAlphaProviderGetter.ConvertCode(LogisticsCompanyGetter.GetLogisticsCompany(companyId)));
            // A missing key reads back as the empty-string default, which the check below treats
            // as nothing stored.
            var packageCode = ConfigData.GetUserConfig("AppConfig", "JDAlpha", shopId + "_" + companyId + "_PackageCode", "");//网点编码
            var countCode = ConfigData.GetUserConfig("AppConfig", "JDAlpha", shopId + "_" + companyId + "_CountCode", "");//财务结算编码
            var monthAccount = ConfigData.GetUserConfig("AppConfig", "JDAlpha", shopId + "_" + companyId + "_MonthAccount", "");//月结卡号
            // Binding has to come before SelectedValue is set, since SelectedValue needs a
            // ValueMember to match against.
            InitalJdShop();
            cmbJdShop.SelectedValue = shopId;
            // The carrier handler is attached at the end of InitalShipCompany, so preselecting the
            // carrier there does not run it; InitalView sets the layout itself below.
            InitalShipCompany(companyId);
            InitalPayType();
            InitalProductType();
            // With neither code stored, the outlet-code layout is shown unless the operation
            // type uses settlement codes.
            if (operationType != 1 && string.IsNullOrEmpty(packageCode) && string.IsNullOrEmpty(countCode))
            {
                DefaultShow();
                return;
            }
            // Settlement-type carriers show the settlement code and monthly account; the pay and
            // product type lists appear here only for carrier id 10.
            if (operationType == 1)
            { 
                var isSF = false;
                if (companyId == 10)
                {
                    isSF = true;
                }
                Show("财务结算编码", countCode, monthAccount, true, isSF);
                if (isSF)
                {
                    // Here an unset value defaults to "-1", which selects the blank first entry of
                    // each list.
                    var payType = ConfigData.GetUserConfig("AppConfig", "JDAlpha", shopId + "_" + companyId + "_PayType", "-1");//支付方式
                    var productType = ConfigData.GetUserConfig("AppConfig", "JDAlpha", shopId + "_" + companyId + "_ProductType", "-1");//产品类型
                    cmbPayType.SelectedValue = payType;
                    cmbProductType.SelectedValue = productType;
                }
            } 
            else if(operationType == 2)
            {
                // Show below sets this label and value again, and also hides the monthly account
                // and both type lists.
                lblName.Text = "网点编码";
                txtValue.Text = packageCode;
                Show("网点编码", packageCode, "", false, false);
            }
        }
        //初始化店铺绑定
        public void InitalJdShop()
        {
            // If the shop lookup returns null, the list is left unbound.
            var sysids = new int[] { 9 };//京东平台
            var shops = ShopData.GetShopsBySys(sysids);
            if (shops != null)
            {
                cmbJdShop.DisplayMember = "Name";
                cmbJdShop.ValueMember = "Id";
                cmbJdShop.DataSource = shops;
            }
        } 
        //初始化物流公司下拉框
        public void InitalShipCompany(int companyId)
        {
            var list = Presenter.GetShipCompanyIds();
            cmbShipCompany.DisplayMember = "Name";
            cmbShipCompany.ValueMember = "Value";
            cmbShipCompany.DataSource = list;
            // A companyId of zero or below leaves the list at its default selection.
            if (companyId > 0)
            {
                cmbShipCompany.SelectedValue = companyId.ToString();
            }
            // Subscribing only after binding and preselecting keeps those steps from firing the
            // handler.
            cmbShipCompany.SelectedIndexChanged += new EventHandler(cmbShipCompany_SelectedIndexChanged);
        }
        //初始化支付方式
        public void InitalPayType()
        {
            // Item values are strings; the blank first entry holds "-1", which btnOK rejects as no
            // choice made.
            var payTypeList = new List<Bean>();
            var nullBean = new Bean();
            nullBean.Name = "";
            nullBean.Value = "-1";
            payTypeList.Add(nullBean);
            var monthBean = new Bean();
            monthBean.Name = "寄方付";
            monthBean.Value = "1";
            payTypeList.Add(monthBean);
            var cashBean = new Bean();
            cashBean.Name = "收方付";
            cashBean.Value = "2";
            payTypeList.Add(cashBean);
            var regulateBean = new Bean();
            regulateBean.Name = "第三方付";
            regulateBean.Value = "3";
            payTypeList.Add(regulateBean);

            cmbPayType.DisplayMember = "Name";
            cmbPayType.ValueMember = "Value";
            cmbPayType.DataSource = payTypeList;
        }
        //初始化产品类型
        public void InitalProductType()
        {
            // Built like the pay type list: a blank "-1" entry first, then two product choices
            // with values "1" and "2".
            var productTypeList = new List<Bean>();
            var nullBean = new Bean();
            nullBean.Name = "";
            nullBean.Value = "-1";
            productTypeList.Add(nullBean);
            var nextBean = new Bean();
            nextBean.Name = "顺丰次日";
            nextBean.Value = "1";
            productTypeList.Add(nextBean);
            var interDropBean = new Bean();
            interDropBean.Name = "顺丰隔日";
            interDropBean.Value = "2";
            productTypeList.Add(interDropBean);
            cmbProductType.DisplayMember = "Name";
            cmbProductType.ValueMember = "Value";
            cmbProductType.DataSource = productTypeList;
        }
        //默认展示内容
        public void DefaultShow()
        {
            // Used when neither code is stored for a non-settlement carrier, leaving the outlet
            // code field as the only input shown.
            lblName.Text = "网点编码";
            lblMonthAccount.Visible = false;
            txtMonthAccount.Visible = false;
            lblPayType.Visible = false;
            cmbPayType.Visible = false;
            lblProductType.Visible = false;
            cmbProductType.Visible = false;
        }
        //根据选择展示内容
        public void Show(string showName,string showValue,string monthAccount,bool isShow,bool isSF)
        {
            // isShow toggles the monthly account pair and isSF the pay and product type pairs; the
            // value field stays shown in every case.
            lblName.Text = showName;
            txtValue.Text = showValue;
            lblMonthAccount.Visible = isShow;
            txtMonthAccount.Visible = isShow;
            txtMonthAccount.Text = monthAccount;
            lblPayType.Visible = isSF;
            cmbPayType.Visible = isSF;
            lblProductType.Visible = isSF;
            cmbProductType.Visible = isSF;
        }
        /// <summary>
        /// 物流下拉框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbShipCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both selections are converted to int so the keys built here match those btnOK writes
            // for the same shop and carrier.
            var shopId = DataConvert.ToInt(cmbJdShop.SelectedValue.ToString());
            var companyId = DataConvert.ToInt(cmbShipCompany.SelectedValue.ToString());
            var name = cmbShipCompany.Text;
            var operationType = JdAlphaProviderGetter.GetOperationType(JdAlphaProviderGetter.ConvertCode(LogisticsCompanyGetter.GetLogisticsCompany(companyId)));
            var packageCode = ConfigData.GetUserConfig("AppConfig", "JDAlpha", shopId + "_" + companyId + "_PackageCode", "");//网点编码
            var countCode = ConfigData.GetUserConfig("AppConfig", "JDAlpha", shopId + "_" + companyId + "_CountCode", "");//财务结算编码
            var monthAccount = ConfigData.GetUserConfig("AppConfig", "JDAlpha", shopId + "_" + companyId + "_MonthAccount", "");//月结卡号
            // Operation types other than 1 and 2 change nothing here, so the previous layout stays
            // on screen.
            if (operationType == 1)
            {
                lblName.Text = "财务结算编码";
                lblMonthAccount.Visible = true;
                txtMonthAccount.Visible = true;
                txtValue.Text = countCode;
                txtMonthAccount.Text = monthAccount;
                // In this handler the pay and product type fields are chosen by whether the
                // carrier's display name contains the SF name, not by its id.
                if (name.Contains("顺丰"))
                {
                    var payType = ConfigData.GetUserConfig("AppConfig", "JDAlpha", shopId + "_" + companyId + "_PayType", "");//支付方式
                    var productType = ConfigData.GetUserConfig("AppConfig", "JDAlpha", shopId + "_" + companyId + "_ProductType", "");//产品类型
                    lblPayType.Visible = true;
                    cmbPayType.Visible = true;
                    lblProductType.Visible = true;
                    cmbProductType.Visible = true;
                    cmbPayType.SelectedValue = payType;
                    cmbProductType.SelectedValue = productType;
                } 
                else
                {
                    lblPayType.Visible = false;
                    cmbPayType.Visible = false;
                    lblProductType.Visible = false;
                    cmbProductType.Visible = false;
                }
                
            }
            else if(operationType == 2)
            {
                // The leading spaces only affect display; btnOK trims the label before comparing
                // it with the outlet code text.
                lblName.Text = "    网点编码";
                lblMonthAccount.Visible = false;
                txtMonthAccount.Visible = false;
                lblPayType.Visible = false;
                cmbPayType.Visible = false;
                lblProductType.Visible = false;
                cmbProductType.Visible = false;
                txtValue.Text = packageCode;
            }
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Values for fields the current layout hides stay at these defaults; only visible
            // controls overwrite them.
            string networkCode = ""; //网点编码
            string countCode = ""; //财务结算编码
            string monthAccount = ""; //月结卡号
            int paytype = 0;//支付方式
            int productType = 0;//产品类型
            // All checks run before any write, so a failed check returns with nothing saved and
            // the form still open.
            if (string.IsNullOrEmpty(txtValue.Text.Trim()))
            {
                MessageBox.Show(lblName.Text + "不能为空！");
                return;
            }
            // The monthly account is required only while its box is visible, which is the
            // settlement layout.
            if (txtMonthAccount.Visible && string.IsNullOrEmpty(txtMonthAccount.Text.Trim()))
            {
                MessageBox.Show(lblMonthAccount.Text + "不能为空！");
                return;
            }
            var shopId = DataConvert.ToInt(cmbJdShop.SelectedValue.ToString());
            var companyId = DataConvert.ToInt(cmbShipCompany.SelectedValue.ToString());
            // The trimmed label decides the mode: the outlet code text means outlet mode, and any
            // other text means settlement mode.
            if (lblName.Text.Trim() == "网点编码")
            {
                networkCode = txtValue.Text.Trim();
            }
            else
            {
                countCode = txtValue.Text.Trim();
            }
            if (lblMonthAccount.Visible)
            {
                monthAccount = txtMonthAccount.Text.Trim();
            }
            if (lblPayType.Visible)
            {
                // The selected string value is converted to int, so the blank entry gives -1 and
                // "寄方付" gives 1.
                paytype = DataConvert.ToInt(cmbPayType.SelectedValue.ToString());
                if (paytype == -1)
                {
                    MessageBox.Show("请选择支付方式！");
                    return;
                }
            }
            if (lblProductType.Visible)
            {
                productType = DataConvert.ToInt(cmbProductType.SelectedValue.ToString());
                if (productType == -1)
                {
                    MessageBox.Show("请选择产品类型！");
                    return;
                }
            }

            // Outlet mode writes one key; settlement mode writes the code and monthly account, and
            // writes pay and product type only while their lists are visible.
            if (lblName.Text.Trim() == "网点编码")
            {
                ConfigData.SetUserConfig("AppConfig", "JDAlpha", shopId + "_" + companyId + "_PackageCode", networkCode);//网点编码
            }
            else
            {
                // If the monthly account box is hidden, monthAccount is still the empty default
                // and that empty string is what gets written.
                ConfigData.SetUserConfig("AppConfig", "JDAlpha", shopId + "_" + companyId + "_CountCode", countCode);//财务结算编码
                ConfigData.SetUserConfig("AppConfig", "JDAlpha", shopId + "_" + companyId + "_MonthAccount", monthAccount);//月结卡号
                if (lblPayType.Visible)
                {
                    ConfigData.SetUserConfig("AppConfig", "JDAlpha", shopId + "_" + companyId + "_PayType", paytype.ToString());//支付方式
                    ConfigData.SetUserConfig("AppConfig", "JDAlpha", shopId + "_" + companyId + "_ProductType", productType.ToString());//产品类型
                }
            }
            // The form closes only after every write for the chosen mode has been made.
            this.Close();
        }
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing, so the stored values stay as they were.
            this.Close();
        }
    }
}
