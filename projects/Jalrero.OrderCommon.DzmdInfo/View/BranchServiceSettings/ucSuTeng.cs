/*
 * Holds a sign-type choice and an insure checkbox with an amount. It loads them from, and saves
 * them to, user config keys in the AppConfig/TBService section prefixed with _cpCode.
 * InitalSuTengSignType binds the ComboBox to two items and needs to run before SetView, so that a
 * stored Value can select an item. SaveValue writes back exactly the keys SetView reads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.Common;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings {
    public partial class ucSuTeng : UserControl {
        public string _cpCode { get; set; }
        public ucSuTeng() {
            InitializeComponent();
        }

        /// <summary>
        /// "0" and "1" are the Value strings stored in config, not list indexes.
        /// </summary>
        public void InitalSuTengSignType() {
            List<Bean> cmbData = new List<Bean>();
            Bean itemItem1 = new Bean();
            itemItem1.Name = "无回单";
            itemItem1.Value = "0";
            cmbData.Add(itemItem1);
            Bean itemItem2 = new Bean();
            itemItem2.Name = "原单返回";
            itemItem2.Value = "1";
            cmbData.Add(itemItem2);
            cmbSignType.DataSource = cmbData;
            cmbSignType.DisplayMember = "Name";
            cmbSignType.ValueMember = "Value";

        }

        public void SetView() {
            var codOrderSignType = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSignTypeValue", "");
            var insureOrderValue = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", "");
            var insureOrderCheckValue = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "");
            if (!string.IsNullOrEmpty(codOrderSignType)) {
                cmbSignType.SelectedValue = codOrderSignType;
            }
            // Only the exact string "true" ticks the box, and the amount is filled in only in that
            // case.
            if (!string.IsNullOrEmpty(insureOrderCheckValue) && insureOrderCheckValue == "true") {
                chkSuTeng_insure.Checked = true;
                if (!string.IsNullOrEmpty(insureOrderValue)) {
                    txtSuTeng_insure.Text = insureOrderValue;
                }
            }
        }

        /// <summary>
        /// The insure keys use the same suffixes as ucSXJD, so with the same _cpCode both controls
        /// read and write one stored entry.
        /// </summary>
        public void SaveValue() {
            string signtype = string.Empty;
            if (!string.IsNullOrEmpty(cmbSignType.SelectedValue.ToString())) {
                signtype = cmbSignType.SelectedValue.ToString();
            }
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSignTypeValue", signtype);

            if (chkSuTeng_insure.Checked) {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "true");
            }
            else {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "false");
            }

            // The amount is saved trimmed even when the box is unticked, and SetView then ignores
            // it.
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", txtSuTeng_insure.Text.Trim());
        }
    }
}
