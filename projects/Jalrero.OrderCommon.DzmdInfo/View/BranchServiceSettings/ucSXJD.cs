/*
 * Lets a user pick and keep a set of service options: receive, delivery, payment and sign types
 * from fixed drop-down lists, plus insure and collection checkboxes, each with an amount box. Each
 * of the four Inital methods binds one ComboBox to a list of Bean items that shows Name and yields
 * Value. They have to run before SetView, so that a stored Value string can be matched to a bound
 * item. SetView reads the user config into the controls and SaveValue writes the controls back.
 * Both use keys in the AppConfig/TBService section, built from _cpCode plus a fixed suffix.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.Common;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings {
    public partial class ucSXJD : UserControl {
        /// <summary>
        /// Prefix for every config key read and written here. If it is left null, the keys are the
        /// bare suffixes, because C# string concatenation treats null as empty.
        /// </summary>
        public string _cpCode { get; set; }
        public ucSXJD() {
            InitializeComponent();
        }

        #region 顺心捷达

        /// <summary>
        /// Value is the string stored in config and Name is the text shown. For example, choosing
        /// 客户自送 makes SelectedValue "SELF", which SaveValue then persists.
        /// </summary>
        public void InitalSXJDReceiveType() {
            List<Bean> cmbData = new List<Bean>();
            Bean itemItem1 = new Bean();
            itemItem1.Name = "上门接货";
            itemItem1.Value = "SEND";
            cmbData.Add(itemItem1);
            Bean itemItem2 = new Bean();
            itemItem2.Name = "客户自送";
            itemItem2.Value = "SELF";
            cmbData.Add(itemItem2);
            cmbsxjd_receiverType.DataSource = cmbData;
            cmbsxjd_receiverType.DisplayMember = "Name";
            cmbsxjd_receiverType.ValueMember = "Value";
        }

        /// <summary>
        /// "SELF" also appears in the receive list, but this list is bound to a different ComboBox
        /// and saved under a different key, so the two do not clash.
        /// </summary>
        public void InitalSXJDDeliveryType() {
            List<Bean> cmbData = new List<Bean>();
            Bean itemItem1 = new Bean();
            itemItem1.Name = "自提";
            itemItem1.Value = "SELF";
            cmbData.Add(itemItem1);
            Bean itemItem2 = new Bean();
            itemItem2.Name = "送货上楼（无电梯）";
            itemItem2.Value = "SEND_NO_ELEVATOR";
            cmbData.Add(itemItem2);
            Bean itemItem3 = new Bean();
            itemItem3.Name = "送货上楼（有电梯）";
            itemItem3.Value = "SEND_HAS_ELEVATOR";
            cmbData.Add(itemItem3);
            Bean itemItem4 = new Bean();
            itemItem4.Name = "送货（不含上楼）";
            itemItem4.Value = "SEND_NO_UPSTAIRS";
            cmbData.Add(itemItem4);
            cmbsxjd_deliveryType.DataSource = cmbData;
            cmbsxjd_deliveryType.DisplayMember = "Name";
            cmbsxjd_deliveryType.ValueMember = "Value";
        }

        public void InitalSXJDPaymentType() {
            List<Bean> cmbData = new List<Bean>();
            Bean itemItem1 = new Bean();
            itemItem1.Name = "到付";
            itemItem1.Value = "RECEIVER-PAY";
            cmbData.Add(itemItem1);
            Bean itemItem2 = new Bean();
            itemItem2.Name = "寄付";
            itemItem2.Value = "ON-DELIVERY";
            cmbData.Add(itemItem2);
            Bean itemItem3 = new Bean();
            itemItem3.Name = "月结";
            itemItem3.Value = "MONTHLY";
            cmbData.Add(itemItem3);
            cmbsxjd_payType.DataSource = cmbData;
            cmbsxjd_payType.DisplayMember = "Name";
            cmbsxjd_payType.ValueMember = "Value";
        }

        public void InitalSXJDSignType() {
            List<Bean> cmbData = new List<Bean>();
            Bean itemItem1 = new Bean();
            itemItem1.Name = "原件回单";
            itemItem1.Value = "ORIG_RECEIPT";
            cmbData.Add(itemItem1);
            Bean itemItem2 = new Bean();
            itemItem2.Name = "电子回单";
            itemItem2.Value = "ElEC_RECEIPT";
            cmbData.Add(itemItem2);
            cmbsxjd_signType.DataSource = cmbData;
            cmbsxjd_signType.DisplayMember = "Name";
            cmbsxjd_signType.ValueMember = "Value";
        }

        /// <summary>
        /// An empty result from GetUserConfig (the "" default) leaves a ComboBox on whatever
        /// binding selected, which for a freshly bound DropDownList is normally the first item.
        /// </summary>
        public void SetView() {
            var sxjdReceiverTypeValue = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceReceiverTypeValue", "");
            var sxjdDeliveryTypeValue = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryTypeValue", "");
            var sxjdPaymentTypeValue = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServicePaymentTypeValue", "");
            var sxjdinsureValue = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", "");
            var sxjdInsureCheckedValue = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "");
            // The sign type is read from the DeliveryReceipt suffix, and SaveValue writes to that
            // same suffix, so both places must change together.
            var sxjdSignTypeValue = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryReceiptValue", "");
            var sxjdcodValue = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSCodValue", "");
            var sxjdcodChecked = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSCodCheckedValue", "");
            if (!string.IsNullOrEmpty(sxjdReceiverTypeValue)) {
                this.cmbsxjd_receiverType.SelectedValue = sxjdReceiverTypeValue;
            }
            if (!string.IsNullOrEmpty(sxjdDeliveryTypeValue)) {
                this.cmbsxjd_deliveryType.SelectedValue = sxjdDeliveryTypeValue;
            }
            if (!string.IsNullOrEmpty(sxjdPaymentTypeValue)) {
                this.cmbsxjd_payType.SelectedValue = sxjdPaymentTypeValue;
            }
            if (!string.IsNullOrEmpty(sxjdSignTypeValue)) {
                this.cmbsxjd_signType.SelectedValue = sxjdSignTypeValue;
            }
            // Only the exact string "true" ticks the box, and the amount is restored only in that
            // case. An amount saved while the box was unticked stays in config but is not shown.
            if (!string.IsNullOrEmpty(sxjdInsureCheckedValue) && sxjdInsureCheckedValue == "true") {
                chksxjd_insure.Checked = true;

                if (!string.IsNullOrEmpty(sxjdinsureValue)) {
                    txtsxjd_insureValue.Text = sxjdinsureValue;
                }
            }
            if (!string.IsNullOrEmpty(sxjdcodChecked) && sxjdcodChecked == "true") {
                chksxjd_cod.Checked = true;

                if (!string.IsNullOrEmpty(sxjdcodValue)) {
                    txtsxjd_codValue.Text = sxjdcodValue;
                }
            }
        }

        /// <summary>
        /// Writes all eight keys on every call, overwriting earlier values. The ComboBoxes store
        /// their bound Value string, not the displayed Name.
        /// </summary>
        public void SaveValue() {
            string receiverType = string.Empty;
            string deliveryType = string.Empty;
            string paymentType = string.Empty;
            string signType = string.Empty;
            string insure = string.Empty;
            string insureChecked = string.Empty;
            // SelectedValue is the Bean Value of the chosen item, so this reads, for example,
            // "MONTHLY" when 月结 is selected.
            if (!string.IsNullOrEmpty(cmbsxjd_receiverType.SelectedValue.ToString())) {
                receiverType = cmbsxjd_receiverType.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(cmbsxjd_deliveryType.SelectedValue.ToString())) {
                deliveryType = cmbsxjd_deliveryType.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(cmbsxjd_payType.SelectedValue.ToString())) {
                paymentType = cmbsxjd_payType.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(cmbsxjd_signType.SelectedValue.ToString())) {
                signType = cmbsxjd_signType.SelectedValue.ToString();
            }
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceReceiverTypeValue", receiverType);
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryTypeValue", deliveryType);
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServicePaymentTypeValue", paymentType);
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryReceiptValue", signType);

            // The checked state is stored as the literal "true" or "false", which is the form
            // SetView compares against.
            if (chksxjd_insure.Checked) {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "true");
            }
            else {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "false");
            }

            // The trimmed amount is saved whether or not its box is ticked. For example, unticked
            // with " 500 " stores "false" and "500", and SetView then leaves both the box and the
            // text box empty.
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", txtsxjd_insureValue.Text.Trim());
            if (chksxjd_cod.Checked) {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSCodCheckedValue", "true");
            }
            else {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSCodCheckedValue", "false");
            }

            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSCodValue", txtsxjd_codValue.Text.Trim());
        }

        #endregion
    }
}
