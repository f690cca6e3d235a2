/*
 * Lets the user choose, for one carrier code, a receipt-return option, transport type, payment
 * type, delivery type, and insurance and cash-on-delivery amounts, and keeps them in the
 * "AppConfig"/"TBService" user config section. The four Inital methods bind fixed option lists to
 * the drop-downs. SetView then reads the stored values and selects them, so it should run after
 * those bindings and after _cpCode is set. SaveValue writes the current choices back under the
 * same keys, each formed as _cpCode followed by a fixed suffix.
 */
using DevExpress.XtraEditors;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    public partial class ucTDHY : UserControl
    {
        /// <summary>
        /// 网点的快递公司CPCode
        /// </summary>
        public string _cpCode { get; set; }
        public ucTDHY()
        {
            // Creates and positions the designer controls; the drop-downs stay empty until the
            // Inital methods bind their lists.
            InitializeComponent();
        }

        public void Initaldeliveryreceipt()
        {
            List<Renrafen.CommonUtil.Bean> list = new List<Renrafen.CommonUtil.Bean>();
            list.Add(new Renrafen.CommonUtil.Bean { Name = "签收单原件返回", Value = "CUSTOMER_SIGNED_ORIGINAL" });
            list.Add(new Renrafen.CommonUtil.Bean { Name = "客户签收单传真返回", Value = "CUSTOMER_SIGNED_FAX" });
            list.Add(new Renrafen.CommonUtil.Bean { Name = "无需返单", Value = "NO_RETURN_SIGNED" });

            // DisplayMember and ValueMember name Bean properties, so the list shows Name while
            // SelectedValue returns the Value string, which is what gets saved and matched on
            // load.
            this.cmbtdhy_deliveryreceipt.DataSource = list;
            this.cmbtdhy_deliveryreceipt.DisplayMember = "Name";
            this.cmbtdhy_deliveryreceipt.ValueMember = "Value";
        }
        /// <summary>
        /// Same binding pattern; these Value strings are persisted verbatim, so changing one leaves
        /// earlier saved settings that used it unmatched.
        /// </summary>
        public void Initaltransporttype()
        {
            List<Renrafen.CommonUtil.Bean> list = new List<Renrafen.CommonUtil.Bean>();
            list.Add(new Renrafen.CommonUtil.Bean { Name = "定日达", Value = "10000000000000000001" });
            list.Add(new Renrafen.CommonUtil.Bean { Name = "经济快运", Value = "30000000000000000001" });
            list.Add(new Renrafen.CommonUtil.Bean { Name = "易安装", Value = "70000000000000000001" });

            this.cmbtdhy_transporttype.DataSource = list;
            this.cmbtdhy_transporttype.DisplayMember = "Name";
            this.cmbtdhy_transporttype.ValueMember = "Value";
        }
        public void InitalpayType()
        {
            List<Renrafen.CommonUtil.Bean> list = new List<Renrafen.CommonUtil.Bean>();
            list.Add(new Renrafen.CommonUtil.Bean { Name = "到货付清", Value = "ARRIVAL_PAYMENT" });
            list.Add(new Renrafen.CommonUtil.Bean { Name = "发货付清", Value = "CASH_PAYMENT" });
            list.Add(new Renrafen.CommonUtil.Bean { Name = "发货结算", Value = "SHIPPER_SETTLEMENT" });

            this.cmbtdhy_payType.DataSource = list;
            this.cmbtdhy_payType.DisplayMember = "Name";
            this.cmbtdhy_payType.ValueMember = "Value";
        }
        public void Initaldeliverytype()
        {
            List<Renrafen.CommonUtil.Bean> list = new List<Renrafen.CommonUtil.Bean>();
            list.Add(new Renrafen.CommonUtil.Bean { Name = "自提", Value = "PICKUPSELF" });
            list.Add(new Renrafen.CommonUtil.Bean { Name = "送货上门", Value = "DELIVERY" });
            list.Add(new Renrafen.CommonUtil.Bean { Name = "大件送货上楼", Value = "BIGUPSTAIRS" });
            list.Add(new Renrafen.CommonUtil.Bean { Name = "小件送货上楼", Value = "SMALLUPSTAIRS" });

            this.cmbtdhy_deliverytype.DataSource = list;
            this.cmbtdhy_deliverytype.DisplayMember = "Name";
            this.cmbtdhy_deliverytype.ValueMember = "Value";
        }
        public void SetView()
        {
            // Each key is _cpCode plus a suffix, so settings are kept separately per carrier code;
            // a key never saved comes back as the empty-string default.
            string value = ConfigData.GetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceTransPortTypeValue", "");
            string rvalue = ConfigData.GetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceDeliveryReceiptValue", "");
            string dvalue = ConfigData.GetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceDeliveryTypeValue", "");
            string pvalue = ConfigData.GetUserConfig("AppConfig", "TBService", _cpCode + "TBServicePaymentTypeValue", "");

            string insurevalue = ConfigData.GetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceSInsureValue", "");
            string insurecheckedvalue = ConfigData.GetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceSInsureCheckedValue", "");

            // The COD amount suffix carries an S that the COD flag suffix lacks; SaveValue uses
            // the same spellings, so a rename must be made in both methods together.
            string codvalue = ConfigData.GetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceSCodValue", "");
            string codcheckedvalue = ConfigData.GetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceCodCheckedValue", "");
            // Empty means nothing was stored, and the drop-down then keeps whatever item the
            // binding selected.
            if (!string.IsNullOrEmpty(rvalue))
            {
                this.cmbtdhy_deliveryreceipt.SelectedValue = rvalue;
            }
            if (!string.IsNullOrEmpty(value))
            {
                this.cmbtdhy_transporttype.SelectedValue = value;
            }
            if (!string.IsNullOrEmpty(pvalue))
            {
                this.cmbtdhy_payType.SelectedValue = pvalue;
            }
            if (!string.IsNullOrEmpty(dvalue))
            {
                this.cmbtdhy_deliverytype.SelectedValue = dvalue;
            }
            // Only the exact string "true" checks the box, and only then is the amount restored;
            // any other value leaves the checkbox and text box untouched rather than clearing
            // them.
            if (!string.IsNullOrEmpty(insurecheckedvalue) && insurecheckedvalue == "true")
            {
                this.chktdhy_insure.Checked = true;
                this.txttdhy_insurevalue.Text = insurevalue.Trim();
            }
            if (!string.IsNullOrEmpty(codcheckedvalue) && codcheckedvalue == "true")
            {
                this.chktdhy_cod.Checked = true;
                this.txttdhy_codValue.Text = codvalue.Trim();
            }
        }
        public void SaveValue()
        {
            // Insurance is mandatory: with its box unchecked a prompt is shown and nothing is
            // saved, not even the drop-down choices.
            if (!this.chktdhy_insure.Checked)
            {
                XtraMessageBox.Show("保价服务为必填增值服务!请勾选保价服务!", "提示");
                return;
            }
            // Writes each drop-down's Value string; for example, picking 送货上门 stores DELIVERY
            // under the key _cpCode + "TBServiceDeliveryTypeValue".
            ConfigData.SetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceDeliveryReceiptValue", this.cmbtdhy_deliveryreceipt.SelectedValue.ToString());
            ConfigData.SetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceTransPortTypeValue", this.cmbtdhy_transporttype.SelectedValue.ToString());
            ConfigData.SetUserConfig("AppConfig", "TBService", _cpCode + "TBServicePaymentTypeValue", this.cmbtdhy_payType.SelectedValue.ToString());
            ConfigData.SetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceDeliveryTypeValue", this.cmbtdhy_deliverytype.SelectedValue.ToString());

            if (this.chktdhy_insure.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceSInsureCheckedValue", "true");
                // The amount is stored as trimmed free text; no numeric check is made here.
                ConfigData.SetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceSInsureValue", this.txttdhy_insurevalue.Text.Trim());
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceSInsureCheckedValue", "false");
            }
            // When COD is unchecked only the flag is written as "false"; the earlier amount stays
            // stored, but SetView ignores it while the flag is not "true".
            if (this.chktdhy_cod.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceCodCheckedValue", "true");
                ConfigData.SetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceSCodValue", this.txttdhy_codValue.Text.Trim());
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceCodCheckedValue", "false");
            }
        }
    }
}
