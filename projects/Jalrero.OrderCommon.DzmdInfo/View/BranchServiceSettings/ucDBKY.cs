/*
 * Edits one carrier's branch service options (delivery, payment, transport, signed-receipt return,
 * insurance, cash on delivery) and stores them in the user config section TBService, with every
 * key prefixed by _cpCode. A host sets _cpCode, calls the five Inital methods to bind each combo
 * to a fixed list of Bean items, then calls SetView to load saved values and SaveValue to write
 * them back. Each Bean shows its Name and stores its Value code. The two Click handlers enable the
 * insurance and cash-on-delivery inputs only while their boxes are checked, matching the enabled
 * state SetView sets on load.
 */
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    public partial class ucDBKY : UserControl
    {
        public ucDBKY()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Prefix for every config key this control reads and writes, so each carrier code keeps
        /// its own settings; set it before SetView or SaveValue, because a null value concatenates
        /// as empty and gives keys with no prefix.
        /// </summary>
        public string _cpCode { get; set; }
        /// <summary>
        /// 初始化配送类型
        /// </summary>
        public void InitalDBDeliveryType()
        {
            // Name is what the user sees and Value is the code SaveValue writes, so these Value
            // strings are exactly what the config holds and what SetView must match.
            List<Bean> listBeans = new List<Bean>();
            //SEND：送货
            //SELF：自提
            //UPSTAIRS：上楼
            Bean bean = new Bean();
            bean.Name = "送货";
            bean.Value = "SEND";
            listBeans.Add(bean);

            Bean bean1 = new Bean();
            bean1.Name = "自提";
            bean1.Value = "SELF";
            listBeans.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = "上楼";
            bean2.Value = "UPSTAIRS";
            listBeans.Add(bean2);
            // Once bound, the first item (SEND) is selected, and it stays selected when no saved
            // delivery type exists.
            cmbdb_sendType.DataSource = listBeans;
            cmbdb_sendType.DisplayMember = "Name";
            cmbdb_sendType.ValueMember = "Value";
        }
        /// <summary>
        /// 初始化支付类型
        /// </summary>
        public void InitalDBPaymentType()
        {
            List<Bean> listBeans = new List<Bean>();
            //RECEIVER-PAY：到付
            //MONTHLY：月结
            //SENDER-PAY：现付
            Bean bean = new Bean();
            bean.Name = "到付";
            bean.Value = "RECEIVER-PAY";
            listBeans.Add(bean);
            Bean bean1 = new Bean();
            bean1.Name = "月结";
            bean1.Value = "MONTHLY";
            listBeans.Add(bean1);
            Bean bean2 = new Bean();
            bean2.Name = "现付";
            bean2.Value = "SENDER-PAY";
            listBeans.Add(bean2);
            // The first item, RECEIVER-PAY, is the default when nothing was saved for payment
            // type.
            cmbdb_payType.DataSource = listBeans;
            cmbdb_payType.DisplayMember = "Name";
            cmbdb_payType.ValueMember = "Value";
        }
        /// <summary>
        /// 运输类型
        /// </summary>
        public void InitalDBTransPortType()
        {
            List<Bean> listBeans = new List<Bean>();
            //SLOW-TRUCKS：慢车
            //FAST-TRUCKS：快车
            Bean bean = new Bean();
            bean.Name = "慢车";
            bean.Value = "SLOW-TRUCKS";
            listBeans.Add(bean);
            Bean bean1 = new Bean();
            bean1.Name = "快车";
            bean1.Value = "FAST-TRUCKS";
            listBeans.Add(bean1);
            cmbdb_transportType.DataSource = listBeans;
            cmbdb_transportType.DisplayMember = "Name";
            cmbdb_transportType.ValueMember = "Value";
        }
        /// <summary>
        /// 签收回单
        /// </summary>
        public void InitalDBDeliveryReceipt()
        {
            List<Bean> listBeans = new List<Bean>();
            //BILL_SIGNED_FAX：运单到达联传真返回
            //CUSTOMER_SIGNED_ORIGINAL：签收单原件返回
            //CUSTOMER_SIGNED_FAX：客户签收单传真返回
            //NO_RETURN_SIGNED：无需返单
            Bean bean = new Bean();
            bean.Name = "运单到达联传真返回";
            bean.Value = "BILL_SIGNED_FAX";
            listBeans.Add(bean);
            Bean bean1 = new Bean();
            bean1.Name = "签收单原件返回";
            bean1.Value = "CUSTOMER_SIGNED_ORIGINAL";
            listBeans.Add(bean1);
            Bean bean2 = new Bean();
            bean2.Name = "客户签收单传真返回";
            bean2.Value = "CUSTOMER_SIGNED_FAX";
            listBeans.Add(bean2);
            Bean bean3 = new Bean();
            bean3.Name = "无需返单";
            bean3.Value = "NO_RETURN_SIGNED";
            listBeans.Add(bean3);

            // The four return options are bound in this order, so the default with no saved value
            // is BILL_SIGNED_FAX.
            cmbdb_receiptType.DataSource = listBeans;
            cmbdb_receiptType.DisplayMember = "Name";
            cmbdb_receiptType.ValueMember = "Value";
        }
        /// <summary>
        /// 退款方式
        /// </summary>
        public void InitalDBRefundType()
        {
            // SetView restores this list by value, so the Value strings here must stay the same
            // as the saved codes.
            List<Bean> listBeans = new List<Bean>();
            //TODAY：即日退
            //THREE-DAYS：三日退
            Bean bean = new Bean();
            bean.Name = "即日退";
            bean.Value = "TODAY";
            listBeans.Add(bean);
            Bean bean1 = new Bean();
            bean1.Name = "三日退";
            bean1.Value = "THREE-DAYS";
            listBeans.Add(bean1);
            cmbdb_refundType.DataSource = listBeans;
            cmbdb_refundType.DisplayMember = "Name";
            cmbdb_refundType.ValueMember = "Value";
        }

        /// <summary>
        /// Reads all eleven saved strings first, each defaulting to empty, then applies them. The
        /// combos must already be bound by the Inital methods so that SelectedValue has Value codes
        /// to match, and an empty saved string leaves its control unchanged.
        /// </summary>
        public void SetView()
        {
            string dbsendtype = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryTypeValue", "");
            string dbpaymenttype = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServicePaymentTypeValue", "");
            string dbinsure = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", "");
            string dbinsurechecked = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "");
            string dbtransporttype = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceTransPortTypeValue", "");
            string dbreceipttype = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryReceiptValue", "");
            string dbisCashOnDelivery = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryValue", "");
            string dbodprice = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryPriceValue", "");
            string dbodname = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryNameValue", "");
            string dbodaccountno = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryAccountValue", "");
            string dbodrefundtype = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryRefundTypeValue", "");
            //配送类型
            if (!string.IsNullOrEmpty(dbsendtype))
            {
                // Selects the item whose Value equals the saved code; for example, a saved "SELF"
                // shows 自提.
                cmbdb_sendType.SelectedValue = dbsendtype;
            }
            //支付类型
            if (!string.IsNullOrEmpty(dbpaymenttype))
            {
                cmbdb_payType.SelectedValue = dbpaymenttype;
            }
            //运输类型
            if (!string.IsNullOrEmpty(dbtransporttype))
            {
                cmbdb_transportType.SelectedValue = dbtransporttype;
            }
            //签收回单
            if (!string.IsNullOrEmpty(dbreceipttype))
            {
                cmbdb_receiptType.SelectedValue = dbreceipttype;
            }
            // Only the exact lowercase "true" that SaveValue writes checks the box; anything else,
            // including empty, takes the else branch. Setting Checked in code does not raise
            // Click, so the Enabled state is set here directly.
            if (!string.IsNullOrEmpty(dbinsurechecked) && dbinsurechecked == "true")//保价
            {
                ckdb_insure.Checked = true;
                txtdb_insure.Enabled = true;
                // For example, a saved flag "true" with value "200" gives a checked box and 200 in
                // the enabled text box; an empty saved value keeps the box's current text.
                if (!string.IsNullOrEmpty(dbinsure))
                {
                    txtdb_insure.Text = dbinsure;
                }
            }
            else
            {
                // The insured-value box is disabled but not cleared, so any text it already holds
                // stays visible.
                txtdb_insure.Enabled = false;
            }
            // This uses the same "true" rule as insurance. When it matches, the four
            // cash-on-delivery inputs are enabled and their texts are overwritten, even by empty
            // saved values.
            if (!string.IsNullOrEmpty(dbisCashOnDelivery) && dbisCashOnDelivery == "true")
            {
                chkCashOnDelivery.Checked = true;
                txtdb_price.Enabled = true;
                txtdb_name.Enabled = true;
                txtdb_account.Enabled = true;
                cmbdb_refundType.Enabled = true;
                txtdb_price.Text = dbodprice;
                txtdb_name.Text = dbodname;
                txtdb_account.Text = dbodaccountno;
                // Refund type is set through SelectedValue, matching what SaveValue stores.
                if (!string.IsNullOrEmpty(dbodrefundtype))
                {
                    cmbdb_refundType.SelectedValue = dbodrefundtype;
                }
            }
            else
            {
                // Unchecks explicitly and disables the four cash-on-delivery inputs; their saved
                // values are not loaded into the boxes.
                chkCashOnDelivery.Checked = false;
                txtdb_price.Enabled = false;
                txtdb_name.Enabled = false;
                txtdb_account.Enabled = false;
                cmbdb_refundType.Enabled = false;
            }
        }
        /// <summary>
        /// Reads every input, then writes the four combo codes unconditionally. Insurance and
        /// cash-on-delivery values are written only while their boxes are checked; otherwise only
        /// the "false" flag is written and the earlier values stay in the config, where SetView
        /// ignores them until the flag is "true" again.
        /// </summary>
        public void SaveValue()
        {
            string dbsenttype = string.Empty;
            string dbpaymenttype = string.Empty;
            string dbinsurce = string.Empty;
            string dbtransPortType = string.Empty;
            string dbreceipttype = string.Empty;
            string dbodprice = string.Empty;
            string dbodname = string.Empty;
            string dbodaccountno = string.Empty;
            string dbodrefunttype = string.Empty;
            // SelectedValue is the bound Value code, so choosing 上楼 saves "UPSTAIRS"; the lists
            // must be bound before saving.
            if (!string.IsNullOrEmpty(this.cmbdb_sendType.SelectedValue.ToString()))
            {
                dbsenttype = this.cmbdb_sendType.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(this.cmbdb_payType.SelectedValue.ToString()))
            {
                dbpaymenttype = this.cmbdb_payType.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(this.cmbdb_transportType.SelectedValue.ToString()))
            {
                dbtransPortType = this.cmbdb_transportType.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(this.cmbdb_receiptType.SelectedValue.ToString()))
            {
                dbreceipttype = this.cmbdb_receiptType.SelectedValue.ToString();
            }
            // An empty text box leaves the variable as string.Empty, so an empty field is saved as
            // an empty string.
            if (!string.IsNullOrEmpty(this.txtdb_insure.Text))
            {
                dbinsurce = this.txtdb_insure.Text;
            }
            if (!string.IsNullOrEmpty(this.txtdb_price.Text))
            {
                dbodprice = this.txtdb_price.Text;
            }
            if (!string.IsNullOrEmpty(this.txtdb_name.Text))
            {
                dbodname = this.txtdb_name.Text;
            }
            if (!string.IsNullOrEmpty(this.txtdb_account.Text))
            {
                dbodaccountno = this.txtdb_account.Text;
            }
            // The refund type is read even when cash on delivery is off, but it is written only in
            // the checked branch below.
            if (!string.IsNullOrEmpty(this.cmbdb_refundType.SelectedValue.ToString()))
            {
                dbodrefunttype = this.cmbdb_refundType.SelectedValue.ToString();
            }
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryTypeValue", dbsenttype);
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServicePaymentTypeValue", dbpaymenttype);
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceTransPortTypeValue", dbtransPortType);
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryReceiptValue", dbreceipttype);
            // The flags are written as lowercase "true" and "false", which matches the exact
            // comparison in SetView.
            if (ckdb_insure.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", dbinsurce);
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "true");
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "false");
            }
            if (this.chkCashOnDelivery.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryValue", "true");
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryPriceValue", dbodprice);
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryNameValue", dbodname);
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryAccountValue", dbodaccountno);
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryRefundTypeValue", dbodrefunttype);
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCashOnDeliveryValue", "false");
            }
        }

        /// <summary>
        /// Click is raised after a user click has already toggled Checked, so the new state decides
        /// whether the insured-value box is editable. Setting Checked in SetView does not raise it.
        /// </summary>
        private void ckdb_insure_Click(object sender, EventArgs e)
        {
            if (ckdb_insure.Checked == true)
            {
                this.txtdb_insure.Enabled = true;
            }
            else
            {
                this.txtdb_insure.Enabled = false;
            }
        }

        /// <summary>
        /// Same pattern for cash on delivery: the amount, account name, account number and
        /// refund-type inputs are enabled or disabled together, as in SetView.
        /// </summary>
        private void chkCashOnDelivery_Click(object sender, EventArgs e)
        {
            if (this.chkCashOnDelivery.Checked == true)
            {
                this.txtdb_price.Enabled = true;
                this.txtdb_name.Enabled = true;
                this.txtdb_account.Enabled = true;
                this.cmbdb_refundType.Enabled = true;
            }
            else
            {
                this.txtdb_price.Enabled = false;
                this.txtdb_name.Enabled = false;
                this.txtdb_account.Enabled = false;
                this.cmbdb_refundType.Enabled = false;
            }
        }
    }
}
