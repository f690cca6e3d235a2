/*
 * A settings panel that loads, shows and stores per-code service options: package length, width
 * and height, a service-type choice, an insurance flag with an amount, and three yes/no extras.
 * SFKYTimeDelivery binds the fixed service-type list to the dropdown. SetView then reads stored
 * strings and pushes them into the controls, and SaveValue reads the controls and writes every
 * entry back. All entries live in the "AppConfig"/"TBService" user configuration under keys
 * prefixed with _cpCode, so _cpCode has to be set before SetView or SaveValue runs. Flags are
 * stored as the strings "true" and "false".
 */
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;


namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    public partial class ucSFKY : UserControl
    {
        /// <summary>
        /// Prefix for every configuration key this control reads or writes. With "A", the length
        /// key becomes "ATBServiceLength"; a null value just yields the bare suffix, because string
        /// concatenation treats null as empty.
        /// </summary>
        public string _cpCode { get; set; }

        public ucSFKY()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds sixteen fixed Name/Value pairs to the service-type dropdown, which shows Name and
        /// resolves to Value, in the order they are added. It must run before SetView, because
        /// selecting an item by Value only works on a bound list, and SaveValue reads the Value of
        /// the bound item.
        /// </summary>
        public void SFKYTimeDelivery()
        {
            var list = new List<Bean>();

            var bean = new Bean();
            bean.Name = "重货包裹(拼多多)";
            bean.Value = "SE0100";
            list.Add(bean);

            var beanGrpup = new Bean();
            beanGrpup.Name = "小票零担(拼多多)";
            beanGrpup.Value = "SE0101";
            list.Add(beanGrpup);

            var beanPt = new Bean();
            beanPt.Name = "物流普运(拼多多)";
            beanPt.Value = "SE0006";
            list.Add(beanPt);

            var beanVp = new Bean();
            beanVp.Name = "专线普运(拼多多)";
            beanVp.Value = "SE0091";
            list.Add(beanVp);


            var beanZdoc = new Bean();
            beanZdoc.Name = "重货专运(拼多多)";
            beanZdoc.Value = "SE0020";
            list.Add(beanZdoc);

            var beanZreject = new Bean();
            beanZreject.Name = "大票零担(拼多多)";
            beanZreject.Value = "SE0114";
            list.Add(beanZreject);

            var beanStockHPX = new Bean();
            beanStockHPX.Name = "标准零担-小票零担";
            beanStockHPX.Value = "155";
            list.Add(beanStockHPX);

            var beanRecheckRecord = new Bean();
            beanRecheckRecord.Name = "纯重特配";
            beanRecheckRecord.Value = "238";
            list.Add(beanRecheckRecord);


            var beanRecheckPromise = new Bean();
            beanRecheckPromise.Name = "大票直送-大票零担";
            beanRecheckPromise.Value = "215";
            list.Add(beanRecheckPromise);

            var beanRecheckShipping = new Bean();
            beanRecheckShipping.Name = "重货包裹";
            beanRecheckShipping.Value = "154";
            list.Add(beanRecheckShipping);

            var beanRecheckBillno = new Bean();
            beanRecheckBillno.Name = "重货包裹B";
            beanRecheckBillno.Value = "240";
            list.Add(beanRecheckBillno);


            var beanRecheckPromisePn = new Bean();
            beanRecheckPromisePn.Name = "重货专运-整车直达";
            beanRecheckPromisePn.Value = "153";
            list.Add(beanRecheckPromisePn);

            var beanRecheckShippingPn = new Bean();
            beanRecheckShippingPn.Name = "顺丰干配-顺丰特惠(D)";
            beanRecheckShippingPn.Value = "111";
            list.Add(beanRecheckShippingPn);

            var beanRecheckBillnoPn = new Bean();
            beanRecheckBillnoPn.Name = "专线普运";
            beanRecheckBillnoPn.Value = "125";
            list.Add(beanRecheckBillnoPn);

            var beanRecheckBillnoPnf = new Bean();
            beanRecheckBillnoPnf.Name = "快运标准达";
            beanRecheckBillnoPnf.Value = "255";
            list.Add(beanRecheckBillnoPnf);


            var beanRecheckBillnoPnst = new Bean();
            beanRecheckBillnoPnst.Name = "快运标准达D类";
            beanRecheckBillnoPnst.Value = "256";
            list.Add(beanRecheckBillnoPnst);

            // Assigning DataSource replaces any earlier list, so calling this method again does
            // not duplicate items.
            cmbsfky_timeDelivery.DataSource = list;
            cmbsfky_timeDelivery.DisplayMember = "Name";
            cmbsfky_timeDelivery.ValueMember = "Value";
        }

        /// <summary>
        /// Reads nine stored strings, each with "" as the last argument, and copies them into the
        /// controls. Dimensions are copied as they are, even when empty, so they overwrite whatever
        /// the text boxes held. The dropdown and checkboxes are only touched when a stored value
        /// calls for it.
        /// </summary>
        public void SetView()
        {
            var length = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceLength", "");
            var width = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceWidth", "");
            var heigth = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceHeigth", "");
            var sinsurevalue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", "");
            var sinsurecheckedvalue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "");
            var timedeliveryvalue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceTimeDeliveryValue", "");
            var installvalue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceInstall", "");
            var pkfeevalue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServicePkfee", "");
            var cargostoragevalue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCargoStorage", "");

            txtLength.Text = length;
            txtWidth.Text = width;
            txtHeigth.Text = heigth;

            // An empty stored value leaves the dropdown on whatever item it currently shows.
            if (!string.IsNullOrEmpty(timedeliveryvalue))
            {
                cmbsfky_timeDelivery.SelectedValue = timedeliveryvalue;
            }
            // Only the exact lowercase string "true" turns insurance on; "True" or "false" leaves
            // the box as it was. The stored amount is loaded only in that case, so an amount saved
            // while the box was unchecked stays hidden.
            if (!string.IsNullOrEmpty(sinsurecheckedvalue) && sinsurecheckedvalue == "true")
            {
                this.chksfky_insure.Checked = true;
                if (!string.IsNullOrEmpty(sinsurevalue))
                {
                    this.txtsfky_insure.Text = sinsurevalue;
                }
            }
            // Like the insurance flag, these three checks only ever set Checked to true and never
            // clear it, so they rely on the boxes starting unchecked.
            if (installvalue == "true")
            {
                chkInstall.Checked = true;
            }
            if (pkfeevalue == "true")
            {
                chkPkfee.Checked = true;
            }
            if (cargostoragevalue == "true")
            {
                chkCargoStorage.Checked = true;
            }
        }

        /// <summary>
        /// Writes every setting back under the _cpCode-prefixed keys, so each call overwrites all
        /// nine entries, empty ones included. Checkbox states become "true" or "false", dimensions
        /// are trimmed, and the insurance amount is stored whether or not its box is checked.
        /// </summary>
        public void SaveValue()
        {
            var sfkyTimeDelivery = string.Empty;
            var sfkyInsrue = string.Empty;

            // With no selection the service type is saved as an empty string. Call
            // SFKYTimeDelivery first so the dropdown is bound.
            if (!string.IsNullOrEmpty(Convert.ToString(this.cmbsfky_timeDelivery.SelectedValue)))
            {
                sfkyTimeDelivery = Convert.ToString(this.cmbsfky_timeDelivery.SelectedValue);
            }

            // The blank test trims but the stored value does not: "   " is saved as "", while "
            // 500 " is saved with its spaces.
            if (!string.IsNullOrEmpty(txtsfky_insure.Text.Trim()))
            {
                sfkyInsrue = this.txtsfky_insure.Text;
            }
            if (this.chksfky_insure.Checked == true)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "true");
            }
            else
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "false");
            }

            if (this.chkInstall.Checked == true)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceInstall", "true");
            }
            else
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceInstall", "false");
            }
            if (this.chkPkfee.Checked == true)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServicePkfee", "true");
            }
            else
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServicePkfee", "false");
            }
            if (this.chkCargoStorage.Checked == true)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCargoStorage", "true");
            }
            else
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceCargoStorage", "false");
            }

            // Dimensions are stored as trimmed text with no number check, so "12a" is saved as
            // typed and SetView reads it back the same way.
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceLength", this.txtLength.Text.Trim());
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceWidth", this.txtWidth.Text.Trim());
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceHeigth", this.txtHeigth.Text.Trim());
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceTimeDeliveryValue", sfkyTimeDelivery);
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", sfkyInsrue);
        }
    }
}
