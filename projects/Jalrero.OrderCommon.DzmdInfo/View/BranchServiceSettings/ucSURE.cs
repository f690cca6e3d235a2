/*
 * A settings panel for delivery type, payment type, transport type, receipt return and an
 * insurance flag with an amount. Each of the four Inital methods binds a fixed Name/Value list to
 * one dropdown. SetView then reads stored strings and selects the matching items, and SaveValue
 * reads the controls and writes all six entries back. Entries live in the "AppConfig"/"TBService"
 * user configuration under keys prefixed with _cpCode. The insurance keys are the same ones ucSFKY
 * uses, so both controls, given the same _cpCode, read and overwrite one shared flag and amount.
 */
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;


namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    public partial class ucSURE : UserControl
    {
        /// <summary>
        /// Prefix for every configuration key; set it before SetView or SaveValue so that both
        /// address the same entries.
        /// </summary>
        public string _cpCode { get; set; }

        public ucSURE()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Binds two fixed choices, showing Name and storing Value. Like the other Inital methods,
        /// it must run before SetView, which selects items by Value and can only do so on a bound
        /// list.
        /// </summary>
        public void InitalDeliveryType()
        {
            var list = new List<Bean>();

            var bean = new Bean();
            bean.Name = "派送";
            bean.Value = "SEND";
            list.Add(bean);


            var beanGrpup = new Bean();
            beanGrpup.Name = "自提";
            beanGrpup.Value = "SELF";
            list.Add(beanGrpup);

            cmbDeliveryType.DataSource = list;
            cmbDeliveryType.DisplayMember = "Name";
            cmbDeliveryType.ValueMember = "Value";
        }

        /// <summary>
        /// Three payment choices, in display order; their Value strings are what SaveValue stores
        /// and what SetView looks up.
        /// </summary>
        public void InitalPaymentType()
        {
            var list = new List<Bean>();

            var beanPt = new Bean();
            beanPt.Name = "到付";
            beanPt.Value = "RECEIVER-PAY";
            list.Add(beanPt);

            var beanVp = new Bean();
            beanVp.Name = "寄付月结";
            beanVp.Value = "SENDER-MONTHLY-PAY";
            list.Add(beanVp);


            var beanZdoc = new Bean();
            beanZdoc.Name = "寄付";
            beanZdoc.Value = "SENDER-PAY";
            list.Add(beanZdoc);

            cmbPaymentType.DataSource = list;
            cmbPaymentType.DisplayMember = "Name";
            cmbPaymentType.ValueMember = "Value";
        }

        /// <summary>
        /// Two transport choices, bound the same way as the others.
        /// </summary>
        public void InitalTransPortType()
        {
            var list = new List<Bean>();

            var beanPt = new Bean();
            beanPt.Name = "汽运";
            beanPt.Value = "VEHICLE";
            list.Add(beanPt);

            var beanVp = new Bean();
            beanVp.Name = "空运";
            beanVp.Value = "AIR";
            list.Add(beanVp);


            cmbTransportType.DataSource = list;
            cmbTransportType.DisplayMember = "Name";
            cmbTransportType.ValueMember = "Value";
        }

        /// <summary>
        /// Four receipt-return choices. Each call replaces the previous list rather than adding to
        /// it.
        /// </summary>
        public void InitaleliveryReceipt()
        {
            var list = new List<Bean>();

            var bean = new Bean();
            bean.Name = "运单到达联传真返回";
            bean.Value = "BILL_SIGNED_FAX";
            list.Add(bean);

            var beanGrpup = new Bean();
            beanGrpup.Name = "签收单原件返回";
            beanGrpup.Value = "CUSTOMER_SIGNED_ORIGINAL";
            list.Add(beanGrpup);

            var beanPt = new Bean();
            beanPt.Name = "客户签收单传真返回";
            beanPt.Value = "CUSTOMER_SIGNED_FAX";
            list.Add(beanPt);

            var beanVp = new Bean();
            beanVp.Name = "无需返单";
            beanVp.Value = "NO_RETURN_SIGNED";
            list.Add(beanVp);

            cmbDeliveryReceipt.DataSource = list;
            cmbDeliveryReceipt.DisplayMember = "Name";
            cmbDeliveryReceipt.ValueMember = "Value";
        }

        /// <summary>
        /// Reads six stored strings and applies them. An empty string leaves the related control
        /// untouched, so a first run with nothing stored keeps the selections the bindings gave.
        /// </summary>
        public void SetView()
        {
            var deliveryTypeValue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryTypeValue", "");
            var paymentTypevalue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServicePaymentTypeValue", "");
            var sinsurevalue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", "");
            var sinsurecheckedvalue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "");
            var transPortTypevalue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceTransPortTypeValue", "");
            var deliveryReceiptvalue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryReceiptValue", "");

            if (!string.IsNullOrEmpty(deliveryTypeValue))
            {
                cmbDeliveryType.SelectedValue = deliveryTypeValue;
            }
            if (!string.IsNullOrEmpty(paymentTypevalue))
            {
                cmbPaymentType.SelectedValue = paymentTypevalue;
            }
            if (!string.IsNullOrEmpty(transPortTypevalue))
            {
                cmbTransportType.SelectedValue = transPortTypevalue;
            }
            if (!string.IsNullOrEmpty(deliveryReceiptvalue))
            {
                cmbDeliveryReceipt.SelectedValue = deliveryReceiptvalue;
            }
            // Insurance is restored only for the exact string "true". The amount is loaded only
            // then, and the box is never unchecked here.
            if (!string.IsNullOrEmpty(sinsurecheckedvalue) && sinsurecheckedvalue == "true")
            {
                this.chksinsure.Checked = true;
                if (!string.IsNullOrEmpty(sinsurevalue))
                {
                    this.txtsinsure.Text = sinsurevalue;
                }
            }
        }

        /// <summary>
        /// Reads each dropdown's SelectedValue, which is the Value of the chosen item, so the four
        /// lists must already be bound and have a selection before this runs. Each call rewrites
        /// all six entries.
        /// </summary>
        public void SaveValue()
        {
            var deliveryType = string.Empty;
            var payment = string.Empty;
            var sinsure = string.Empty;
            var transPortType = string.Empty;
            var cmbDeliveryReceipt_ = string.Empty;
            if (!string.IsNullOrEmpty(this.cmbDeliveryType.SelectedValue.ToString()))
            {
                deliveryType = this.cmbDeliveryType.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(this.cmbPaymentType.SelectedValue.ToString()))
            {
                payment = this.cmbPaymentType.SelectedValue.ToString();
            }

            if (!string.IsNullOrEmpty(this.cmbTransportType.SelectedValue.ToString()))
            {
                transPortType = this.cmbTransportType.SelectedValue.ToString();
            }

            if (!string.IsNullOrEmpty(this.cmbDeliveryReceipt.SelectedValue.ToString()))
            {
                cmbDeliveryReceipt_ = this.cmbDeliveryReceipt.SelectedValue.ToString();
            }

            // Unlike ucSFKY, the amount is not trimmed before the blank test, so "  " passes the
            // test and is stored as typed.
            if (!string.IsNullOrEmpty(this.txtsinsure.Text))
            {
                sinsure = this.txtsinsure.Text;
            }

            // The keys written here must match the ones SetView reads; renaming one in only one
            // place breaks the round trip.
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryTypeValue", deliveryType);
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServicePaymentTypeValue", payment);
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceTransPortTypeValue", transPortType);
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryReceiptValue", cmbDeliveryReceipt_);

            if (this.chksinsure.Checked == true)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "true");
            }
            else
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "false");
            }
            // The amount is saved even when the box is unchecked, but SetView will not show it
            // until the flag is "true" again.
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", sinsure);

        }
    }
}
