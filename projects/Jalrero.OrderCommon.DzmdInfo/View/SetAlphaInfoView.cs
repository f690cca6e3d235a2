/*
 * Edits per-company waybill account settings kept in the user config under "AppConfig"/"JDAlpha",
 * with each key made of the company id plus a suffix such as "_PackageCode" or "_CountCode". The
 * caller assigns Presenter and then calls InitalView, which fills the three combos and picks a
 * layout from the company's operation type. Type 2 shows a single branch-code field; type 1 shows
 * the settlement code and month account, and for one company also the pay and product combos.
 * Changing the company re-runs that choice through the SelectedIndexChanged handler, and OK
 * validates the visible fields and writes only the keys of the current layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    /// <summary>
    /// 京东电子面单配置界面
    /// </summary>
    public partial class SetAlphaInfoView : XtraForm
    {
        /// <summary>
        /// Must be assigned before InitalView, because InitalShipCompany asks it for the company
        /// list.
        /// </summary>
        public ISetAlphaInfoPresenter Presenter;

        public SetAlphaInfoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the saved codes for companyId, binds all three combos, then picks the layout. For
        /// example, companyId 10 reads "10_PackageCode", "10_CountCode" and "10_MonthAccount". With
        /// operation type 1 it shows the settlement field and month account, and because the id is
        /// 10 it also shows the pay and product combos. An operation type other than 1 or 2 with a
        /// saved code leaves the designer layout unchanged.
        /// </summary>
        public void InitalView(int companyId)
        {
            int operationType = JdAlphaProviderGetter.GetOperationType(JdAlphaProviderGetter.ConvertCode(LogisticsCompanyGetter.GetLogisticsCompany(companyId)));
            string tempPackageCode = ConfigData.GetUserConfig("AppConfig", "JDAlpha", companyId.ToString() + "_PackageCode", "");
            string tempCountCode = ConfigData.GetUserConfig("AppConfig", "JDAlpha", companyId.ToString() + "_CountCode", "");
            string tempMonthAccount = ConfigData.GetUserConfig("AppConfig", "JDAlpha", companyId.ToString() + "_MonthAccount", "");
            // The combos are bound here, before the saved pay and product values are selected
            // below, so that SelectedValue has list items to match against.
            InitalShipCompany(companyId);
            InitalPayType();
            InitalProductType();

            // If neither code is saved yet, the dialog opens in branch-code mode unless the
            // operation type is 1. If only the other code is saved, the field for this mode opens
            // empty.
            if (operationType != 1 && string.IsNullOrEmpty(tempPackageCode) && string.IsNullOrEmpty(tempCountCode))
            {
                DefaultShow();
            }
            else
            {
                if (operationType == 1)
                {
                    bool isSF = false;
                    // Here the pay and product combos depend on company id 10, while the change
                    // handler decides the same thing from the company's display name.
                    if (companyId == 10)
                    {
                        isSF = true;
                    }
                    Show("财务结算编码", tempCountCode, tempMonthAccount, true, isSF);
                    if (isSF)
                    {
                        // The default "-1" matches the blank first entry, so a missing setting
                        // selects it and OK will then ask for a choice.
                        string payType = ConfigData.GetUserConfig("AppConfig", "JDAlpha", companyId.ToString() + "_PayType", "-1");
                        string productType = ConfigData.GetUserConfig("AppConfig", "JDAlpha", companyId.ToString() + "_ProductType", "-1");
                        this.cmbPayType.SelectedValue = payType;
                        this.cmbProductType.SelectedValue = productType;
                    }
                }
                else if (operationType == 2)
                {
                    this.lblName.Text = "网点编码";
                    this.txtValue.Text = tempPackageCode;
                    Show("网点编码", tempPackageCode, "", false, false);
                }
            }
        }

        /// <summary>
        /// 初始化快递公司
        /// </summary>
        /// <param name="companyId"></param>
        public void InitalShipCompany(int companyId)
        {
            List<Renrafen.CommonUtil.Bean> lst = Presenter.GetShipCompanyIds();
            this.cmbShipCompany.DisplayMember = "Name";
            this.cmbShipCompany.ValueMember = "Value";
            this.cmbShipCompany.DataSource = lst;
            // An id of 0 or less keeps whatever selection the binding made.
            if (companyId > 0)
            {
                this.cmbShipCompany.SelectedValue = companyId.ToString();
            }
            // Subscribed only after binding and the initial selection, so those steps do not run
            // the handler; each call to this method adds one more subscription.
            this.cmbShipCompany.SelectedIndexChanged += new EventHandler(cmbShipCompany_SelectedIndexChanged);
        }

        /// <summary>
        /// 初始化支付方式
        /// </summary>
        public void InitalPayType()
        {
            // The blank first entry with Value "-1" is the nothing-chosen marker that btnOK_Click
            // rejects; "1" to "3" are the values that can be saved under "_PayType".
            List<Bean> infoLst = new List<Bean>();
            Bean info = new Bean();
            info.Name = "";
            info.Value = "-1";
            infoLst.Add(info);

            Bean info1 = new Bean();
            info1.Name = "寄方付";
            info1.Value = "1";
            infoLst.Add(info1);

            Bean info2 = new Bean();
            info2.Name = "收方付";
            info2.Value = "2";
            infoLst.Add(info2);

            Bean info3 = new Bean();
            info3.Name = "第三方付";
            info3.Value = "3";
            infoLst.Add(info3);

            this.cmbPayType.DisplayMember = "Name";
            this.cmbPayType.ValueMember = "Value";
            this.cmbPayType.DataSource = infoLst;
        }

        /// <summary>
        /// 初始化产品类型
        /// </summary>
        public void InitalProductType()
        {
            // Same shape as the pay list: a blank "-1" first, then the two values that can be
            // saved under "_ProductType".
            List<Bean> infoLst = new List<Bean>();
            Bean info = new Bean();
            info.Name = "";
            info.Value = "-1";
            infoLst.Add(info);

            Bean info1 = new Bean();
            info1.Name = "顺丰次日";
            info1.Value = "1";
            infoLst.Add(info1);

            Bean info2 = new Bean();
            info2.Name = "顺丰隔日";
            info2.Value = "2";
            infoLst.Add(info2);

            this.cmbProductType.DisplayMember = "Name";
            this.cmbProductType.ValueMember = "Value";
            this.cmbProductType.DataSource = infoLst;
        }

        /// <summary>
        /// Branch-code layout for when nothing is saved yet, with only the company combo and the
        /// single code field visible. The label has no padding here, unlike the change handler, and
        /// btnOK_Click trims before comparing.
        /// </summary>
        public void DefaultShow()
        {
            this.lblName.Text = "网点编码";
            this.lblMonthAccount.Visible = false;
            this.txtMonthAccount.Visible = false;

            this.lblPayType.Visible = false;
            this.cmbPayType.Visible = false;
            this.lblProductType.Visible = false;
            this.cmbProductType.Visible = false;
        }

        /// <summary>
        /// isShow controls the month-account pair and isSF controls the pay and product pairs; the
        /// month-account text is overwritten even when it is hidden.
        /// </summary>
        public void Show(string showName, string showValue, string monthAccount, bool isShow, bool isSF)
        {
            this.lblName.Text = showName;
            this.txtValue.Text = showValue;
            this.lblMonthAccount.Visible = isShow;
            this.txtMonthAccount.Visible = isShow;
            this.txtMonthAccount.Text = monthAccount;

            this.lblPayType.Visible = isSF;
            this.cmbPayType.Visible = isSF;
            this.lblProductType.Visible = isSF;
            this.cmbProductType.Visible = isSF;
        }

        private void cmbShipCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the codes of the newly selected company and switches the layout, without the
            // nothing-saved case of InitalView. Operation type 2 always gets the branch-code
            // layout, and any type other than 1 or 2 leaves the previous layout in place.
            int companyId = DataConvert.ToInt(this.cmbShipCompany.SelectedValue.ToString());
            string companyName = this.cmbShipCompany.Text;
            int operationType = JdAlphaProviderGetter.GetOperationType(JdAlphaProviderGetter.ConvertCode(LogisticsCompanyGetter.GetLogisticsCompany(companyId)));
            string tempPackageCode = ConfigData.GetUserConfig("AppConfig", "JDAlpha", companyId.ToString() + "_PackageCode", "");
            string tempCountCode = ConfigData.GetUserConfig("AppConfig", "JDAlpha", companyId.ToString() + "_CountCode", "");
            string tempMonthAccount = ConfigData.GetUserConfig("AppConfig", "JDAlpha", companyId.ToString() + "_MonthAccount", "");

            if (operationType == 1)
            {
                this.lblName.Text = "财务结算编码";
                this.lblMonthAccount.Visible = true;
                this.txtMonthAccount.Visible = true;
                this.txtValue.Text = tempCountCode;
                this.txtMonthAccount.Text = tempMonthAccount;
                // The extra combos are chosen by name here; missing pay or product settings
                // default to an empty string, which matches none of the list values.
                if (companyName.Contains("顺丰"))
                {
                    string PayType = ConfigData.GetUserConfig("AppConfig", "JDAlpha", companyId.ToString() + "_PayType", "");
                    string ProductType = ConfigData.GetUserConfig("AppConfig", "JDAlpha", companyId.ToString() + "_ProductType", "");
                    this.lblPayType.Visible = true;
                    this.cmbPayType.Visible = true;
                    this.lblProductType.Visible = true;
                    this.cmbProductType.Visible = true;
                    this.cmbPayType.SelectedValue = PayType;
                    this.cmbProductType.SelectedValue = ProductType;
                }
                else
                {
                    this.lblPayType.Visible = false;
                    this.cmbPayType.Visible = false;
                    this.lblProductType.Visible = false;
                    this.cmbProductType.Visible = false;
                }
            }
            else if (operationType == 2)
            {
                // The leading spaces are part of the label text; btnOK_Click trims before
                // comparing, so this still counts as branch-code mode.
                this.lblName.Text = "    网点编码";
                this.lblMonthAccount.Visible = false;
                this.txtMonthAccount.Visible = false;

                this.lblPayType.Visible = false;
                this.cmbPayType.Visible = false;
                this.lblProductType.Visible = false;
                this.cmbProductType.Visible = false;
                this.txtValue.Text = tempPackageCode;
            }
        }

        /// <summary>
        /// All validation runs before any write, and each failure returns, so a rejected click
        /// saves nothing. The mode is read back from the form: the trimmed label text chooses
        /// between branch code and settlement code, and the visibility of each optional control
        /// decides whether it is read and checked.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtValue.Text.Trim()))
            {
                MessageBox.Show(this.lblName.Text + "不能为空！");
                return;
            }
            // The month account is required only while it is shown.
            if (this.txtMonthAccount.Visible && string.IsNullOrEmpty(this.txtMonthAccount.Text.Trim()))
            {
                MessageBox.Show(this.lblMonthAccount.Text + "不能为空！");
                return;
            }
            int companyId = DataConvert.ToInt(this.cmbShipCompany.SelectedValue.ToString());
            string packageCode = string.Empty;
            string countCode = string.Empty;
            string monthCode = string.Empty;
            int payType = 0;
            int productType = 0;

            if (this.lblName.Text.Trim() == "网点编码")
            {
                packageCode = txtValue.Text.Trim();
            }
            else
            {
                countCode = txtValue.Text.Trim();
            }
            if (this.lblMonthAccount.Visible)
            {
                monthCode = txtMonthAccount.Text.Trim();
            }
            // The blank entry converts to -1 and is rejected; while the combo is hidden, payType
            // stays 0 and is never saved.
            if (this.lblPayType.Visible)
            {
                payType = DataConvert.ToInt(this.cmbPayType.SelectedValue.ToString());
                if (payType == -1)
                {
                    MessageBox.Show("请选择支付方式！");
                    return;
                }
            }
            if (this.lblProductType.Visible)
            {
                productType = DataConvert.ToInt(this.cmbProductType.SelectedValue.ToString());
                if (productType == -1)
                {
                    MessageBox.Show("请选择产品类型！");
                    return;
                }
            }

            // Branch-code mode writes only "_PackageCode". The other branch writes the code and
            // the month account (empty when hidden), and writes the pay and product types only
            // when their combos are shown, keeping earlier saved values otherwise.
            if (this.lblName.Text.Trim() == "网点编码")
            {
                ConfigData.SetUserConfig("AppConfig", "JDAlpha", companyId.ToString() + "_PackageCode", packageCode);
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "JDAlpha", companyId.ToString() + "_CountCode", countCode);
                ConfigData.SetUserConfig("AppConfig", "JDAlpha", companyId.ToString() + "_MonthAccount", monthCode);

                if (this.lblPayType.Visible)
                {
                    ConfigData.SetUserConfig("AppConfig", "JDAlpha", companyId.ToString() + "_PayType", payType.ToString());
                    ConfigData.SetUserConfig("AppConfig", "JDAlpha", companyId.ToString() + "_ProductType", productType.ToString());
                }
            }
            this.Close();
        }

        /// <summary>
        /// Closes without writing any setting.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
