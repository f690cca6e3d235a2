/*
 * Keeps three service defaults for one carrier code: send type, pay type and time. Each is a
 * drop-down bound to a fixed name/value list. The Inital* methods bind the lists, SetView selects
 * the saved values and SaveValue writes the current ones back under section TBService. Keys are
 * _cpCode plus a suffix, so _cpCode and the bindings must be in place before either call.
 */
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    public partial class ucYMDD : UserControl
    {
        public ucYMDD()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Key prefix; the delivery and payment suffixes are the same as in ucYDKY, so two controls
        /// given one _cpCode would read and write the same entries.
        /// </summary>
        public String _cpCode { get; set; }
        /// <summary>
        /// 初始化服务类型
        /// </summary>
        public void InitalYMDDendType()
        {

            // The Values are the strings "1" to "4", matched as strings, so a saved "1" selects
            // 港到门; 港到门 is also the default right after binding.
            List<Bean> datalist = new List<Bean>();
            datalist.Add(new Bean { Name = "港到门", Value = "1" });
            datalist.Add(new Bean { Name = "港到港", Value = "2" });
            datalist.Add(new Bean { Name = "门到门", Value = "3" });
            datalist.Add(new Bean { Name = "门到港", Value = "4" });
            this.cmbymdd_sendtype.DataSource = datalist;
            this.cmbymdd_sendtype.DisplayMember = "Name";
            this.cmbymdd_sendtype.ValueMember = "Value";
        }
        /// <summary>
        /// 初始化支付类型
        /// </summary>
        public void InitalYMDDPayType()
        {

            // These digit strings overlap with the other lists here but mean different things, so
            // each key must only be read back into its own drop-down.
            List<Bean> datalist = new List<Bean>();
            datalist.Add(new Bean { Name = "寄付", Value = "1" });
            datalist.Add(new Bean { Name = "到付", Value = "2" });
            datalist.Add(new Bean { Name = "月结", Value = "3" });
            this.cmbymdd_paytype.DataSource = datalist;
            this.cmbymdd_paytype.DisplayMember = "Name";
            this.cmbymdd_paytype.ValueMember = "Value";
        }

        /// <summary>
        /// 初始化时效
        /// </summary>
        public void InitalYMDDTime()
        {

            List<Bean> datalist = new List<Bean>();
            datalist.Add(new Bean { Name = "标准件", Value = "1" });
            datalist.Add(new Bean { Name = "次日达", Value = "2" });
            datalist.Add(new Bean { Name = "次晨达", Value = "3" });
            datalist.Add(new Bean { Name = "优运件", Value = "4" });
            datalist.Add(new Bean { Name = "内部件", Value = "5" });
            this.cmbymdd_time.DataSource = datalist;
            this.cmbymdd_time.DisplayMember = "Name";
            this.cmbymdd_time.ValueMember = "Value";
        }
        /// <summary>
        /// Each saved string is applied only if non-empty. For example, a stored time value of "3"
        /// selects 次晨达, while an empty one leaves 标准件 selected from binding.
        /// </summary>
        public void SetView()
        {
            String uydDeliveryType = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryTypeValue", "");
            String uydPaymentType = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServicePaymentTypeValue", "");
            String uydTimeDelivery = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceTimeDeliveryValue", "");


            if (!string.IsNullOrEmpty(uydDeliveryType))
            {
                cmbymdd_sendtype.SelectedValue = uydDeliveryType;
            }
            if (!string.IsNullOrEmpty(uydPaymentType))
            {
                cmbymdd_paytype.SelectedValue = uydPaymentType;
            }

            if (!string.IsNullOrEmpty(uydTimeDelivery))
            {
                cmbymdd_time.SelectedValue = uydTimeDelivery;
            }

        }

        /// <summary>
        /// 保存设置信息
        /// </summary>
        public void SaveValue()
        {
            // None of these lists has a blank entry, so the empty defaults stay only if a selected
            // value's text is empty.
            String uydDeliveryType = string.Empty;
            String uydPaymentType = string.Empty;
            String uydTimeDelivery = string.Empty;//时效
            if (!string.IsNullOrEmpty(this.cmbymdd_sendtype.SelectedValue.ToString()))
            {
                uydDeliveryType = this.cmbymdd_sendtype.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(this.cmbymdd_paytype.SelectedValue.ToString()))
            {
                uydPaymentType = this.cmbymdd_paytype.SelectedValue.ToString();
            }
            if (!string.IsNullOrEmpty(this.cmbymdd_time.SelectedValue.ToString()))
            {
                uydTimeDelivery = this.cmbymdd_time.SelectedValue.ToString();
            }
            // All three keys are rewritten on every save.
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceDeliveryTypeValue", uydDeliveryType);
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServicePaymentTypeValue", uydPaymentType);
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceTimeDeliveryValue", uydTimeDelivery);

        }
    }
}
