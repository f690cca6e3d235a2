/*
 * A WinForms control for per-courier shipping settings: the Inital* methods fill the three
 * drop-downs, SetView reads saved user config into the controls, and SaveValue writes the controls
 * back. Every config key is prefixed with _cpCode, so each courier code keeps its own set of
 * values in the same "AppConfig" section. The drop-downs must be bound before SetView runs,
 * because SetView selects items by their Value. The chosen services are stored as one
 * underscore-joined token string, which SetView splits to re-check the boxes and load each
 * service's detail value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;

using DevExpress.XtraEditors;

namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    public partial class ucSF : UserControl
    {
        /// <summary>
        /// 当前快递CpCode
        /// </summary>
        public string _cpCode { get; set; }

        /// <summary>
        /// The designer builds the controls with no data; the host is expected to call the Inital*
        /// methods and then SetView after setting _cpCode.
        /// </summary>
        public ucSF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 绑定快递类型
        /// </summary>
        public void InitalShipType()
        {
            // The list starts with a blank Name/Value entry, so the combo can show no ship type
            // and SaveValue then stores an empty string.
            List<Bean> _datasource = new List<Bean>();
            Bean _modle = new Bean();
            _modle.Name = "";
            _modle.Value = "";
            _datasource.Add(_modle);
            // The system config entry is a ';'-separated list of "value_name" pairs; for example
            // "A_x;B_y;" yields the entries (A, x) and (B, y).
            string[] strArry = ToolServer.ConfigData.GetSysConfig("AppConfig", "SysSFtemplate", "ServiceTitle", "").Split(';');
            foreach (string item in strArry)
            {
                // Empty pieces, such as the one after a trailing ';', are skipped so they add no
                // blank rows.
                if (!string.IsNullOrEmpty(item))
                {
                    string[] item_arry = item.Split('_');
                    // Only the first two parts of each pair are used: index 0 becomes the stored
                    // Value and index 1 the text shown.
                    _modle = new Bean() { Value = item_arry[0], Name = item_arry[1] };
                    _datasource.Add(_modle);
                }
            }
            // DisplayMember and ValueMember are set after DataSource; SelectedValue in SetView and
            // SaveValue then refers to the Value strings.
            cmbShipType.DataSource = _datasource;
            cmbShipType.DisplayMember = "Name";
            cmbShipType.ValueMember = "Value";
        }

        /// <summary>
        /// 绑定支付方式
        /// </summary>
        public void InitalPayType()
        {
            List<Bean> _datasource = new List<Bean>();
            Bean _modle = new Bean();
            // The stored pay type is the Value code "1", "2" or "3", not the displayed text.
            _modle = new Bean() { Name = "寄方付", Value = "1" }; _datasource.Add(_modle);
            _modle = new Bean() { Name = "收方付", Value = "2" }; _datasource.Add(_modle);
            _modle = new Bean() { Name = "第三方付", Value = "3" }; _datasource.Add(_modle);
            cmbPayType.DataSource = _datasource;
            cmbPayType.DisplayMember = "Name";
            cmbPayType.ValueMember = "Value";
        }

        /// <summary>
        /// 绑定申报价值币种
        /// </summary>
        public void InitalDeclaredCurrency()
        {
            List<Bean> _datasource = new List<Bean>();
            Bean _modle = new Bean();
            // Values are three-letter currency codes; the code, not the Chinese name, is what
            // SaveValue stores and SetView matches.
            _modle = new Bean() { Name = "人民币",Value = "CNY" }; _datasource.Add(_modle);
            _modle = new Bean() { Name = "港币", Value = "HKD" }; _datasource.Add(_modle);
            _modle = new Bean() { Name = "美元", Value = "USD" }; _datasource.Add(_modle);
            _modle = new Bean() { Name = "新台币", Value = "NTD" }; _datasource.Add(_modle);
            _modle = new Bean() { Name = "卢布", Value = "RUB" }; _datasource.Add(_modle);
            _modle = new Bean() { Name = "欧元", Value = "EUR" }; _datasource.Add(_modle);
            _modle = new Bean() { Name = "澳门元", Value = "MOP" }; _datasource.Add(_modle);
            _modle = new Bean() { Name = "新元", Value = "SGD" }; _datasource.Add(_modle);
            _modle = new Bean() { Name = "日元", Value = "JPY" }; _datasource.Add(_modle);
            _modle = new Bean() { Name = "韩元", Value = "KRW" }; _datasource.Add(_modle);
            _modle = new Bean() { Name = "马币", Value = "MYR" }; _datasource.Add(_modle);
            _modle = new Bean() { Name = "越南盾", Value = "VND" }; _datasource.Add(_modle);
            _modle = new Bean() { Name = "泰铢", Value = "THB" }; _datasource.Add(_modle);
            _modle = new Bean() { Name = "澳大利亚元", Value = "AUD" }; _datasource.Add(_modle);
            _modle = new Bean() { Name = "图格里克", Value = "MNT" }; _datasource.Add(_modle);

            cmbDeclaredValueCurrency.DataSource = _datasource;
            cmbDeclaredValueCurrency.DisplayMember = "Name";
            cmbDeclaredValueCurrency.ValueMember = "Value";
        }

        /// <summary>
        /// 加载已保存的设置
        /// </summary>
        public void SetView()
        {
            // Each read uses the section "AppConfig", a group key, and an item key made of _cpCode
            // plus a suffix; with _cpCode null, string concatenation gives just the suffix. The
            // same triples are written in SaveValue, so a key changed in one method must change in
            // the other.
            string shipType = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNShipType", _cpCode + "KDNShipTypeValue", "");
            string monthCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNMonthCode", _cpCode + "KDNMonthCodeValue", "");
            string clientCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNClientCode", _cpCode + "KDNClientCodeValue", "");
            string checkWord = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNCheckWord", _cpCode + "KDNCheckWordValue", "");
            string service = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNService", _cpCode + "KDNServiceValue", "");
            string payType = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNPayType", _cpCode + "KDNPayTypeValue", "");
            string declared = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNDeclared", _cpCode + "KDNDeclaredValue", "");
            string declaredCurrency = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNDeclaredCurrency", _cpCode + "KDNDeclaredCurrencyValue", "");
            
            // Each field is assigned only when a non-empty value was stored, so an unsaved field
            // keeps whatever the control already shows.
            if (!string.IsNullOrEmpty(shipType))
            {
                // Selection is by Value; a stored value not in the bound list selects nothing.
                cmbShipType.SelectedValue = shipType;
            }
            if (!string.IsNullOrEmpty(payType))
            {
                cmbPayType.SelectedValue = payType;
            }
            if (!string.IsNullOrEmpty(monthCode))
            {
                txtMonthCode.Text = monthCode;
            }
            if (!string.IsNullOrEmpty(clientCode))
            {
                txtClientCode.Text = clientCode;
            }
            if (!string.IsNullOrEmpty(checkWord))
            {
                txtCheckWord.Text = checkWord;
            }
            if (!string.IsNullOrEmpty(declared))
            {
                txtDeclaredValue.Text = declared;
            }
            if (!string.IsNullOrEmpty(declaredCurrency))
            {
                cmbDeclaredValueCurrency.SelectedValue = declaredCurrency;
            }

            // The service string is written by SaveValue as tokens joined by '_', e.g.
            // "INSURE_COD_" when only the first two boxes were checked.
            if (!string.IsNullOrEmpty(service))
            {
                // A trailing '_' makes Split return a final empty element ("INSURE_COD_" gives
                // INSURE, COD, ""); it matches no branch below and is ignored.
                string[] m_services = service.Split('_');
                if (m_services.Length != 0)
                {

                    // A token that is absent leaves its checkbox and detail box untouched; this
                    // method never unchecks anything.
                    foreach (var item in m_services)
                    {
                        if (item == "INSURE")
                        {
                            // The detail value is read only when its token is present, even though
                            // SaveValue writes it whether or not the box was checked.
                            string value = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNInsure", _cpCode + "KDNInsureValue", "");
                            chkInsure.Checked = true;
                            txtInsureValue.Enabled = true;
                            txtInsureValue.Text = value;
                        }
                        else if (item == "COD")
                        {
                            string value = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNCardNo", _cpCode + "KDNCardNoValue", "");
                            chkCod.Checked = true;
                            txtCardNo.Enabled = true;
                            txtCardNo.Text = value;
                        }
                        else if (item == "MSG")
                        {
                            string value = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNPhone", _cpCode + "KDNPhoneValue", "");
                            chkMsg.Checked = true;
                            txtPhoneValue.Enabled = true;
                            txtPhoneValue.Text = value;
                        }
                        else if (item == "PKFEE")
                        {
                            string value = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNPkfee", _cpCode + "KDNPkfeeValue", "");
                            chkPkfee.Checked = true;
                            txtPkfeeValue.Enabled = true;
                            txtPkfeeValue.Text = value;
                        }
                        else if (item == "TDELIVERY")
                        {
                            // Timed delivery is the only service with two detail fields, a value
                            // and a range, each stored under its own key.
                            string value = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNDelivery", _cpCode + "KDNDeliveryValue", "");
                            string range = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNDeliveryRange", _cpCode + "KDNDeliveryRangeValue", "");
                            chkDelivery.Checked = true;
                            txtTdeliveryValue.Enabled = true;
                            txtTdeliveryValue.Text = value;
                            txtTdeliveryRange.Enabled = true;
                            txtTdeliveryRange.Text = range;
                        }
                        else if (item == "FRESH")
                        {
                            // The FRESH, IN98, IN99 and IN59 services carry no detail value; only
                            // the checkbox is restored.
                            chkFresh.Checked = true;
                        }
                        else if (item == "IN98")
                        {
                            chkIN98.Checked = true;
                        }
                        else if (item == "IN99")
                        {
                            chkIN99.Checked = true;
                        }
                        else if (item == "IN59")
                        {
                            chkIN59.Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 保存值
        /// </summary>
        public void SaveValue()
        {
            // All locals start as empty strings, so every key below is written on each save, and a
            // cleared field overwrites an earlier value with "".
            string shipTypeValue = string.Empty;
            string monthCode = string.Empty;
            string clientCode = string.Empty;
            string checkWord = string.Empty;
            string serviceValue = string.Empty;
            string insureValue = string.Empty;
            string cardNo = string.Empty;
            string phone = string.Empty;
            string pkfee = string.Empty;
            string delivery = string.Empty;
            string deliveryRange = string.Empty;
            string payType = string.Empty;
            string declaredValue = string.Empty;
            string declaredCurrency = string.Empty;

            // This reads the selected Value string; the blank first ship-type entry gives "" and
            // so leaves shipTypeValue empty.
            if (!string.IsNullOrEmpty(cmbShipType.SelectedValue.ToString()))
            {
                shipTypeValue = cmbShipType.SelectedValue.ToString();
            }

            if (!string.IsNullOrEmpty(cmbPayType.SelectedValue.ToString()))
            {
                payType = cmbPayType.SelectedValue.ToString();
            }
            // The check uses the trimmed text but stores the untrimmed text: "  " is saved as "",
            // while " 123 " is saved as " 123 " with its spaces.
            if (!string.IsNullOrEmpty(txtMonthCode.Text.Trim()))
            {
                monthCode = txtMonthCode.Text;
            }

            if (!string.IsNullOrEmpty(txtClientCode.Text.Trim()))
            {
                clientCode = txtClientCode.Text;
            }

            if (!string.IsNullOrEmpty(txtDeclaredValue.Text.Trim()))
            {
                declaredValue = txtDeclaredValue.Text;
            }
            if (!string.IsNullOrEmpty(cmbDeclaredValueCurrency.SelectedValue.ToString()))
            {
                declaredCurrency = cmbDeclaredValueCurrency.SelectedValue.ToString();
            }

            if (!string.IsNullOrEmpty(txtCheckWord.Text.Trim()))
            {
                checkWord = txtCheckWord.Text;
            }

            // Detail values are captured whether or not their checkbox is checked; the service
            // string alone decides which SetView restores.
            if (!string.IsNullOrEmpty(txtInsureValue.Text.Trim()))
            {
                insureValue = txtInsureValue.Text;
            }
            if (!string.IsNullOrEmpty(txtCardNo.Text.Trim()))
            {
                cardNo = txtCardNo.Text;
            }
            if (!string.IsNullOrEmpty(txtPhoneValue.Text.Trim()))
            {
                phone = txtPhoneValue.Text;
            }
            if (!string.IsNullOrEmpty(txtPkfeeValue.Text.Trim()))
            {
                pkfee = txtPkfeeValue.Text;
            }
            if (!string.IsNullOrEmpty(txtTdeliveryValue.Text.Trim()))
            {
                delivery = txtTdeliveryValue.Text;
            }

            if (!string.IsNullOrEmpty(txtTdeliveryRange.Text.Trim()))
            {
                deliveryRange = txtTdeliveryRange.Text;
            }

            // The first token uses plain assignment because serviceValue is still empty here;
            // later ones append, keeping the order INSURE, COD, MSG, PKFEE, TDELIVERY, FRESH,
            // IN98, IN99, IN59.
            if (chkInsure.Checked) { serviceValue = "INSURE_"; }
            if (chkCod.Checked) { serviceValue += "COD_"; }
            if (chkMsg.Checked) { serviceValue += "MSG_"; }
            if (chkPkfee.Checked) { serviceValue += "PKFEE_"; }
            if (chkDelivery.Checked) { serviceValue += "TDELIVERY_"; }
            if (chkFresh.Checked) { serviceValue += "FRESH_"; }
            if (chkIN98.Checked) { serviceValue += "IN98_"; }
            if (chkIN99.Checked) { serviceValue += "IN99_"; }
            // IN59 is appended without a trailing '_', so with only IN98 and IN59 checked the
            // string is "IN98_IN59"; SetView's Split handles either form.
            if (chkIN59.Checked) { serviceValue += "IN59"; }

            // This check runs before any write, so when ship type "5" is selected the message is
            // shown and nothing at all is saved, including the other fields.
            if (!string.IsNullOrEmpty(shipTypeValue) && shipTypeValue == "5")
            {
                XtraMessageBox.Show("\"顺丰次晨\" 产品已下线 请选择其他产品!");
                return;
            }
            // Each write uses the same section, group and _cpCode-prefixed item key that SetView
            // reads, so the pair stays in step key for key.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KDNShipType", _cpCode + "KDNShipTypeValue", shipTypeValue);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KDNMonthCode", _cpCode + "KDNMonthCodeValue", monthCode);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KDNClientCode", _cpCode + "KDNClientCodeValue", clientCode);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KDNCheckWord", _cpCode + "KDNCheckWordValue", checkWord);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KDNInsure", _cpCode + "KDNInsureValue", insureValue);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KDNService", _cpCode + "KDNServiceValue", serviceValue);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KDNPayType", _cpCode + "KDNPayTypeValue", payType);

            ToolServer.ConfigData.SetUserConfig("AppConfig", "KDNCardNo", _cpCode + "KDNCardNoValue", cardNo);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KDNPhone", _cpCode + "KDNPhoneValue", phone);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KDNPkfee", _cpCode + "KDNPkfeeValue", pkfee);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KDNDelivery", _cpCode + "KDNDeliveryValue", delivery);

            ToolServer.ConfigData.SetUserConfig("AppConfig", "KDNDeliveryRange", _cpCode + "KDNDeliveryRangeValue", deliveryRange);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KDNDeclared", _cpCode + "KDNDeclaredValue", declaredValue);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KDNDeclaredCurrency", _cpCode + "KDNDeclaredCurrencyValue", declaredCurrency);
        }
    }
}
