/*
 * Lets a user choose service options for one _cpCode value (the ZZ service, transport, delivery
 * and receipt types, insurance, receiver pay and cash on delivery details) and stores them through
 * ConfigData under "AppConfig" and "TBService". The Inital methods bind each drop-down list to a
 * fixed list of Bean items. SetView then reads the stored values and selects or fills the matching
 * controls, and SaveValue writes the controls back. Both need _cpCode set first, since it prefixes
 * every config key. The three Click handlers enable the text boxes only while their check box is
 * ticked.
 */
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    public partial class ucBSKY : UserControl
    {
        /// <summary>
        /// Prefix for every config key read or written here, so each code value keeps its own
        /// settings; for example "A" gives "ATBServiceZZServiceValue". A null value concatenates as
        /// empty, leaving only the bare suffix as the key.
        /// </summary>
        public string _cpCode { get; set; }

        public ucBSKY()
        {
            // Builds the controls and wires the three check box Click handlers; the drop-down
            // lists stay empty until their Inital methods run.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化派送类型
        /// </summary>
        public void InitalBSSendType()
        {
            // The Value strings ("SELF", "SEND") are what SaveValue stores and SetView matches, so
            // changing them would leave already saved settings without a matching item.
            var source = new List<Bean>();

            var item = new Bean();
            item.Name = "自提";
            item.Value = "SELF";
            source.Add(item);


            var item2 = new Bean();
            item2.Name = "送货";
            item2.Value = "SEND";
            source.Add(item2);


            // Name is shown to the user and Value becomes SelectedValue; the designer sets
            // DropDownList style, so only these items can be chosen.
            cmb_bsSendType.DataSource = source;
            cmb_bsSendType.DisplayMember = "Name";
            cmb_bsSendType.ValueMember = "Value";
        }

        /// <summary>
        /// 初始化增值服务
        /// </summary>
        public void InitalBSZZService()
        {
            var source = new List<Bean>();

            // A blank first item lets the user pick no ZZ service; SaveValue then stores an empty
            // value, which SetView skips, leaving the freshly bound list on its first item.
            var rong = new Bean();
            rong.Name = "";
            rong.Value = "";
            source.Add(rong);

            var item = new Bean();
            item.Name = "上楼";
            item.Value = "UPSTAIRS";
            source.Add(item);


            var item2 = new Bean();
            item2.Name = "进仓";
            item2.Value = "WAREHOUSE";
            source.Add(item2);


            cmb_bsZZ.DataSource = source;
            cmb_bsZZ.DisplayMember = "Name";
            cmb_bsZZ.ValueMember = "Value";
        }

        /// <summary>
        /// 初始化运输类型
        /// </summary>
        public void InitalBSTransPortType()
        {
            // Only one transport choice exists, so after binding it is already selected and
            // SetView can at most reselect it.
            var source = new List<Bean>();

            var item = new Bean();
            item.Name = "电商";
            item.Value = "ECOMMERCE";
            source.Add(item);

            cmb_bsTransport.DataSource = source;
            cmb_bsTransport.DisplayMember = "Name";
            cmb_bsTransport.ValueMember = "Value";
        }

        /// <summary>
        /// A blank first entry, then the "RECEIPT" and "PHOTO" choices; picking the blank one makes
        /// SaveValue store an empty receipt value.
        /// </summary>
        public void InitalBSReceipt()
        {
            var source = new List<Bean>();

            var rong = new Bean();
            rong.Name = "";
            rong.Value = "";
            source.Add(rong);
            var item = new Bean();
            item.Name = "原单";
            item.Value = "RECEIPT";
            source.Add(item);

            var item2 = new Bean();
            item2.Name = "拍照";
            item2.Value = "PHOTO";
            source.Add(item2);


            cmb_bsReceipt.DataSource = source;
            cmb_bsReceipt.DisplayMember = "Name";
            cmb_bsReceipt.ValueMember = "Value";
        }

        /// <summary>
        /// Refund choices for cash on delivery; SetView and chk_bsReceivedPay_Click enable this
        /// list only while that check box is ticked.
        /// </summary>
        public void InitalBSRefundType()
        {
            var source = new List<Bean>();

            var item = new Bean();
            item.Name = "即日退";
            item.Value = "TODAY";
            source.Add(item);

            var item2 = new Bean();
            item2.Name = "三日退";
            item2.Value = "THREE-DAYS";
            source.Add(item2);

            cmb_bsRefundType.DataSource = source;
            cmb_bsRefundType.DisplayMember = "Name";
            cmb_bsRefundType.ValueMember = "Value";
        }

        /// <summary>
        /// 设置界面显示
        /// </summary>
        public void SetView()
        {
            // All thirteen stored values are read up front; each key is _cpCode plus a suffix that
            // must match the one used in SaveValue, for example the delivery type lives under
            // "TBServiceDeliveryTypeValue" and the cash on delivery flag under
            // "TBServiceCodValue".
            var ZZService = ConfigData.GetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceZZServiceValue"), "");
            var BSSendTyepValue = ConfigData.GetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceDeliveryTypeValue"), "");
            var BSSInsureValue = ConfigData.GetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceSInsureValue"), "");
            var BSSInsureCheckedVaue = ConfigData.GetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceSInsureCheckedValue"), "");
            var BSTransPortTypeValue = ConfigData.GetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceTransPortTypeValue"), "");
            var BSReceiptValue = ConfigData.GetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceReceiptValue"), "");
            var BSSReceiverPayValue  = ConfigData.GetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceSReceiverPayValue"), "");
            var BSSReceiverPayCheckedValue = ConfigData.GetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceSReceiverPayCheckedValue"), "");
            var BSCordValue= ConfigData.GetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceCodValue"), "");
            var BSCashOnDeliveryPriceValue = ConfigData.GetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceCashOnDeliveryPriceValue"), "");
            var BSCashOnDeliveryNameValue = ConfigData.GetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceCashOnDeliveryNameValue"), "");
            var BSCashOnDeliveryAccountValue = ConfigData.GetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceCashOnDeliveryAccountValue"), "");
            var BSCashOnDeliveryRefundTypeValue = ConfigData.GetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceCashOnDeliveryRefundTypeValue"), "");

            // The lists must already be bound by their Inital methods so SelectedValue can find
            // the item with the stored Value; an empty stored value leaves the list as it is.
            if (!string.IsNullOrEmpty(ZZService))
            {
                cmb_bsZZ.SelectedValue = ZZService;
            }

            if (!string.IsNullOrEmpty(BSTransPortTypeValue))
            {
                cmb_bsTransport.SelectedValue = BSTransPortTypeValue;
            }
            if (!string.IsNullOrEmpty(BSSendTyepValue))
            {
                cmb_bsSendType.SelectedValue = BSSendTyepValue;
            }
            if (!string.IsNullOrEmpty(BSReceiptValue))
            {
                cmb_bsReceipt.SelectedValue = BSReceiptValue;
            }
            // Flags are stored as strings, and only an exact "true" ticks the box; the stored
            // amount is put into the text box only in that case, otherwise the box keeps its
            // current text.
            if (!string.IsNullOrEmpty(BSSInsureCheckedVaue) && BSSInsureCheckedVaue == "true")
            {
                chk_bsInsure.Checked = true;
                if (!string.IsNullOrEmpty(BSSInsureValue))
                    txt_bsInsure.Text = BSSInsureValue;
            }
            if (!string.IsNullOrEmpty(BSSReceiverPayCheckedValue) && BSSReceiverPayCheckedValue == "true")
            {
                chk_bsReceiverPay.Checked = true;
                if (!string.IsNullOrEmpty(BSSReceiverPayValue))
                    txt_bsReceiverPay.Text = BSSReceiverPayValue;
            }
            // Here the enabled state of the four cash on delivery controls is set directly,
            // because setting Checked in code does not raise the Click event that toggles them
            // when the user clicks.
            if (!string.IsNullOrEmpty(BSCordValue) && BSCordValue == "true")
            {
                chk_bsReceivedPay.Checked = true;
                txt_bsPrice.Enabled = true;
                txt_bsName.Enabled = true;
                txt_bsAccount.Enabled = true;
                cmb_bsRefundType.Enabled = true;

                txt_bsPrice.Text = BSCashOnDeliveryPriceValue;
                txt_bsName.Text = BSCashOnDeliveryNameValue;
                txt_bsAccount.Text = BSCashOnDeliveryAccountValue;
                if (!string.IsNullOrEmpty(BSCashOnDeliveryRefundTypeValue))
                    cmb_bsRefundType.SelectedValue = BSCashOnDeliveryRefundTypeValue;
            }
            else
            {
                // When the flag is not "true", the stored price, name, account and refund type are
                // not loaded at all, and the controls are disabled.
                chk_bsReceivedPay.Checked = false;
                txt_bsPrice.Enabled = false;
                txt_bsName.Enabled = false;
                txt_bsAccount.Enabled = false;
                cmb_bsRefundType.Enabled = false;
            }
          
        }

        /// <summary>
        /// 保存配置的值
        /// </summary>
        public void SaveValue()
        {
            // Each combo's SelectedValue is turned into a string with ToString, so every list must
            // be bound and have a selection before this runs; the blank entries yield an empty
            // string.
            var ZZService = string.Empty;
            var BSTransPortTypeValue = string.Empty;
            var BSSendTyepValue = string.Empty;
            var BSReceiptValue = string.Empty;
            var BSSInsureValue = string.Empty;
            var BSSReceiverPayValue = string.Empty;
            var BSCashOnDeliveryPriceValue = string.Empty;
            var BSCashOnDeliveryNameValue = string.Empty; 
            var BSCashOnDeliveryAccountValue = string.Empty;
            var BSCashOnDeliveryRefundTypeValue = string.Empty;
            if (!string.IsNullOrEmpty(cmb_bsZZ.SelectedValue.ToString()))
            {
                ZZService = cmb_bsZZ.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(cmb_bsTransport.SelectedValue.ToString()))
            {
                BSTransPortTypeValue = cmb_bsTransport.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(cmb_bsSendType.SelectedValue.ToString()))
            {
                BSSendTyepValue = cmb_bsSendType.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(cmb_bsReceipt.SelectedValue.ToString()))
            {
                BSReceiptValue = cmb_bsReceipt.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(txt_bsInsure.Text))
            {
                BSSInsureValue = txt_bsInsure.Text;
            }
            if (!string.IsNullOrEmpty(txt_bsReceiverPay.Text))
            {
                BSSReceiverPayValue = txt_bsReceiverPay.Text;
            }
            if (!string.IsNullOrEmpty(txt_bsPrice.Text))
            {
                BSCashOnDeliveryPriceValue = txt_bsPrice.Text;
            }
            if (!string.IsNullOrEmpty(txt_bsName.Text))
            {
                BSCashOnDeliveryNameValue = txt_bsName.Text;
            }
            if (!string.IsNullOrEmpty(txt_bsAccount.Text))
            {
                BSCashOnDeliveryAccountValue = txt_bsAccount.Text;
            }
            if (!string.IsNullOrEmpty(cmb_bsRefundType.SelectedValue.ToString()))
            {
                BSCashOnDeliveryRefundTypeValue = cmb_bsRefundType.SelectedValue.ToString();
            }
            // Keys mirror those read in SetView; the four list values are always written, even
            // when empty.
            ConfigData.SetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceZZServiceValue"), ZZService);
            ConfigData.SetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceTransPortTypeValue"), BSTransPortTypeValue);
            ConfigData.SetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceDeliveryTypeValue"), BSSendTyepValue);
            ConfigData.SetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceReceiptValue"), BSReceiptValue);
            // Flags are written as lowercase "true" or "false" because SetView compares against
            // the exact string "true".
            if (chk_bsInsure.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceSInsureCheckedValue"), "true");
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceSInsureCheckedValue"), "false");
            }
            // The insured amount is saved whether or not its box is ticked; SetView shows it again
            // only when the flag reads "true".
            ConfigData.SetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceSInsureValue"), BSSInsureValue);
            if (chk_bsReceiverPay.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceSReceiverPayCheckedValue"), "true");
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceSReceiverPayCheckedValue"), "false");
            }
            // As with insurance, the receiver pay amount is stored regardless of the check box
            // state.
            ConfigData.SetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceSReceiverPayValue"), BSSReceiverPayValue);
            // Cash on delivery details are written only while ticked; unticking writes just
            // "false" and leaves the earlier price, name, account and refund type in the config,
            // which SetView ignores until the flag is "true" again.
            if (chk_bsReceivedPay.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceCodValue"), "true");
                ConfigData.SetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceCashOnDeliveryPriceValue"), BSCashOnDeliveryPriceValue);
                ConfigData.SetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceCashOnDeliveryNameValue"), BSCashOnDeliveryNameValue);
                ConfigData.SetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceCashOnDeliveryAccountValue"), BSCashOnDeliveryAccountValue);
                ConfigData.SetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceCashOnDeliveryRefundTypeValue"), BSCashOnDeliveryRefundTypeValue);
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", (_cpCode + "TBServiceCodValue"), "false");
            }
        }

        /// <summary>
        /// A user click has already toggled Checked when Click fires, so this reads the new state
        /// and enables the amount box to match.
        /// </summary>
        private void chk_bsReceiverPay_Click(object sender, EventArgs e)
        {
            if (chk_bsReceiverPay.Checked)
            {
                txt_bsReceiverPay.Enabled = true;
            }
            else
            {
                txt_bsReceiverPay.Enabled = false;
            }
        }

        /// <summary>
        /// Same pattern for insurance: the insured amount box is enabled only while chk_bsInsure is
        /// ticked.
        /// </summary>
        private void chk_bsInsure_Click(object sender, EventArgs e)
        {
            if (chk_bsInsure.Checked)
            {
                txt_bsInsure.Enabled = true;
            }
            else
            {
                txt_bsInsure.Enabled = false;
            }
        }

        /// <summary>
        /// Keeps the four cash on delivery inputs in step with the check box, matching what SetView
        /// does when it restores the flag.
        /// </summary>
        private void chk_bsReceivedPay_Click(object sender, EventArgs e)
        {
            if (chk_bsReceivedPay.Checked)
            {
                txt_bsPrice.Enabled = true;
                txt_bsName.Enabled = true;
                txt_bsAccount.Enabled = true;
                cmb_bsRefundType.Enabled = true;
            }
            else
            {
                txt_bsPrice.Enabled = false;
                txt_bsName.Enabled = false;
                txt_bsAccount.Enabled = false;
                cmb_bsRefundType.Enabled = false;
            }
        }
    }
}
