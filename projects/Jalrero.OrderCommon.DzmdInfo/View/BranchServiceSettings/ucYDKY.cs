/*
 * Lets the user choose service defaults for one carrier code: send, pay, product, HW, business and
 * cargo types, plus an insured amount. The defaults are stored in the user config under section
 * TBService. Each Inital* method binds a fixed list of Bean name/value pairs to one drop-down,
 * which shows Name and keeps Value. SetView then selects the saved Value strings, and SaveValue
 * writes the current choices back. The owner must set _cpCode and call the Inital* methods before
 * SetView or SaveValue, because every key is _cpCode plus a fixed suffix and selecting by value
 * only works on a bound list.
 */
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    public partial class ucYDKY : UserControl
    {
        /// <summary>
        /// Only builds the child controls; every drop-down stays empty until its Inital* method
        /// runs.
        /// </summary>
        public ucYDKY()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Prefixes every config key this control reads and writes; for example, "ABC" turns suffix
        /// TBServiceDeliveryTypeValue into key ABCTBServiceDeliveryTypeValue. ucYMDD uses the same
        /// delivery and payment suffixes, so only this prefix keeps their saved values apart.
        /// </summary>
        public String _cpCode { get; set; }
        /// <summary>
        /// 初始化派送方式
        /// </summary>
        public void InitalYDDeliveryType()
        {
           
            // The Value strings are what SaveValue stores and SetView matches exactly. The first
            // entry becomes the selection as soon as the list is bound.
            List<Bean> datalist = new List<Bean>();
            datalist.Add(new Bean { Name = "派送", Value = "SEND" });
            datalist.Add(new Bean { Name = "自提", Value = "SELF" });
            datalist.Add(new Bean { Name = "送货上楼", Value = "FLOOR" });
            this.cmbyd_sendType.DataSource = datalist;
            this.cmbyd_sendType.DisplayMember = "Name";
            this.cmbyd_sendType.ValueMember = "Value";
        }
        /// <summary>
        /// 初始化付款方式
        /// </summary>
        public void InitalYDPaymentType()
        {

            List<Bean> datalist = new List<Bean>();
            datalist.Add(new Bean { Name = "到付", Value = "RECEIVER-PAY" });
            datalist.Add(new Bean { Name = "月结", Value = "MONTHLY-PAY" });
            datalist.Add(new Bean { Name = "现金", Value = "CASH" });
            this.cmbyd_payType.DataSource = datalist;
            this.cmbyd_payType.DisplayMember = "Name";
            this.cmbyd_payType.ValueMember = "Value";
        }

        /// <summary>
        /// 初始化产品类型
        /// </summary>
        public void InitalYDProductType()
        {

            List<Bean> datalist = new List<Bean>();
            datalist.Add(new Bean { Name = "168大件", Value = "YDKY-168" });
            datalist.Add(new Bean { Name = "标准快运", Value = "STANDARD_EXPRESS" });
            datalist.Add(new Bean { Name = "韵准达", Value = "YDKY-PROMISED-DELIVERY" });
            datalist.Add(new Bean { Name = "粤准达", Value = "YDKY-YUE-PROMISED-DELIVERY" });
            this.cmbyd_productType.DataSource = datalist;
            this.cmbyd_productType.DisplayMember = "Name";
            this.cmbyd_productType.ValueMember = "Value";
        }

        /// <summary>
        /// 初始化签回单类型
        /// </summary>
        public void InitalYDHWType()
        {
            List<Bean> datalist = new List<Bean>();
            // The blank first entry is the default after binding and lets the user pick nothing.
            // It is saved as an empty string, which SetView skips, so the list stays on this blank
            // entry.
            datalist.Add(new Bean { Name = "", Value = "" });
            datalist.Add(new Bean { Name = "签回单", Value = "SIGNED" });
            this.cmbyd_HWType.DataSource = datalist;
            this.cmbyd_HWType.DisplayMember = "Name";
            this.cmbyd_HWType.ValueMember = "Value";
        }


        /// <summary>
        /// 初始化业务类型
        /// </summary>
        public void InitalYDBUSINESSType()
        {
            List<Bean> datalist = new List<Bean>();
            // Same blank-first pattern as the HW list; the numeric Value is kept and compared as a
            // string, never parsed.
            datalist.Add(new Bean { Name = "", Value = "" });
            datalist.Add(new Bean { Name = "电商", Value = "201" });
            this.cmbyd_businessType.DataSource = datalist;
            this.cmbyd_businessType.DisplayMember = "Name";
            this.cmbyd_businessType.ValueMember = "Value";
        }

        /// <summary>
        /// 初始化货物类型
        /// </summary>
        public void InitalYDCARGOType()
        {

            List<Bean> datalist = new List<Bean>();
            // Same blank-first pattern again, so an unset cargo type round-trips as an empty
            // string.
            datalist.Add(new Bean { Name = "", Value = "" });
            datalist.Add(new Bean { Name = "易碎品", Value = "301" });
            this.cmbyd_cargoType.DataSource = datalist;
            this.cmbyd_cargoType.DisplayMember = "Name";
            this.cmbyd_cargoType.ValueMember = "Value";
        }
        /// <summary>
        /// Reads all eight saved strings first, then applies each one that is non-empty. An empty
        /// result, whether nothing was saved or a blank was saved, leaves that control as its
        /// Inital* binding left it. A string selects an item only if it equals one of the bound
        /// Value strings.
        /// </summary>
        public void SetView()
        {
            // The last argument is passed as an empty string, so with the IsNullOrEmpty tests
            // below a missing key and a saved blank behave the same.
            String uydDeliveryType = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryTypeValue", "");
            String uydPaymentType = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServicePaymentTypeValue", "");
            String uydInsure = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", "");
            String uydInsureChecked = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "");
            String uydProductType = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceProductTypeValue", "");
            String uydHWType = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceHWTypeValue", "");
            String uydBUSINESSType = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceBUSINESSTypeValue", "");
            String uydCARGOType = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCARGOTypeValue", "");
            if (!string.IsNullOrEmpty(uydDeliveryType))
            {
                cmbyd_sendType.SelectedValue = uydDeliveryType;
            }
            if (!string.IsNullOrEmpty(uydPaymentType))
            {
                cmbyd_payType.SelectedValue = uydPaymentType;
            }
            if (!string.IsNullOrEmpty(uydProductType))
            {
                cmbyd_productType.SelectedValue = uydProductType;
            }
            // The amount is restored only when the flag is exactly "true", which is what SaveValue
            // writes for a ticked box. With "false" or nothing saved, neither the box nor the text
            // box is touched, even if an amount was stored.
            if (!string.IsNullOrEmpty(uydInsureChecked) && uydInsureChecked == "true")
            {
                chkyd_insure.Checked = true;
                if (!string.IsNullOrEmpty(uydInsure))
                {
                    txtyd_insure.Text = uydInsure;
                }
            }
            if (!string.IsNullOrEmpty(uydHWType))
            {
                cmbyd_HWType.SelectedValue = uydHWType;
            }
            if (!string.IsNullOrEmpty(uydBUSINESSType))
            {
                cmbyd_businessType.SelectedValue = uydBUSINESSType;
            }
            if (!string.IsNullOrEmpty(uydCARGOType))
            {
                cmbyd_cargoType.SelectedValue = uydCARGOType;
            }
        }

        /// <summary>
        /// 保存设置信息
        /// </summary>
        public void SaveValue()
        {
            // Each variable starts empty, so a blank choice or blank text is saved as an empty
            // string, which SetView treats as leaving the control alone.
            String uydDeliveryType = string.Empty; //快件派送方式
            String uydPaymentType = string.Empty;//快件付款方式
            String uydInsure = string.Empty;//保价
            String uydInsureChecked = string.Empty;//选中保价
            String uydProductType = string.Empty;//产品类别
            String uydHWType = string.Empty;//签回单
            String uydBUSINESSType = string.Empty;//业务编码
            String uydCARGOType = string.Empty;//货物类型
            if (!string.IsNullOrEmpty(this.cmbyd_sendType.SelectedValue.ToString()))
            {
                uydDeliveryType = this.cmbyd_sendType.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(this.cmbyd_payType.SelectedValue.ToString()))
            {
                uydPaymentType = this.cmbyd_payType.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(this.cmbyd_productType.SelectedValue.ToString()))
            {
                uydProductType = this.cmbyd_productType.SelectedValue.ToString();
            }
            // The amount is taken exactly as typed, with no number check, and is saved whether or
            // not the box is ticked.
            if (!string.IsNullOrEmpty(this.txtyd_insure.Text))
            {
                uydInsure = this.txtyd_insure.Text;
            }
            if (!string.IsNullOrEmpty(this.cmbyd_HWType.SelectedValue.ToString()))
            {
                uydHWType = this.cmbyd_HWType.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(this.cmbyd_businessType.SelectedValue.ToString()))
            {
                uydBUSINESSType = this.cmbyd_businessType.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(this.cmbyd_cargoType.SelectedValue.ToString()))
            {
                uydCARGOType = this.cmbyd_cargoType.SelectedValue.ToString();
            }
            // Every key is rewritten on each save, so choosing a blank entry replaces any earlier
            // value with an empty string.
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryTypeValue", uydDeliveryType);
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServicePaymentTypeValue", uydPaymentType);
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceProductTypeValue", uydProductType);
            // Always writes the literal "true" or "false", matching the exact comparison in
            // SetView.
            if (this.chkyd_insure.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "true");
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "false");
            }
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", uydInsure);
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceHWTypeValue", uydHWType);
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceBUSINESSTypeValue", uydBUSINESSType);
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCARGOTypeValue", uydCARGOType);
        }
    }
}
