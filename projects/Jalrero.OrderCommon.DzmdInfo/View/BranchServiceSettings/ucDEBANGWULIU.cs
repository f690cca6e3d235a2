/*
 * Edits a carrier's time-limit type and insurance settings and stores them in the user config
 * section TBService, under keys prefixed by _cpCode. A host calls InitalTRANSPORTTYPE to bind the
 * combo, SetView to restore saved values and SaveValue to persist them. The insurance keys use the
 * same names as in ucDBKY.
 */
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    public partial class ucDEBANGWULIU : UserControl
    {
        public ucDEBANGWULIU()
        {
            InitializeComponent();
        }

        public string _cpCode { get; set; }

        /// <summary>
        /// 时效类型
        /// </summary>
        public void InitalTRANSPORTTYPE()
        {
            // Ten options: Name is shown and Value is the code saved under SVC_TRANSPORTTYPE. The
            // first item is selected by default.
            List<Bean> listBeans = new List<Bean>()
            {
                new Bean(){Name="微小件特惠", Value="WXJTH"},
                new Bean(){Name="经济大件", Value="JJDJ"},
                new Bean(){Name="标准快递", Value="PACKAGE"},
                new Bean(){Name="360特惠件", Value="RCP"},
                new Bean(){Name="电商尊享", Value="EPEP"},
                new Bean(){Name="特准快件", Value="DEAP"},
                new Bean(){Name="3.60特重件", Value="ZBRH"},
                new Bean(){Name="重包入户", Value="NZBRH"},
                new Bean(){Name="重包特惠", Value="ZBTH"},
                new Bean(){Name="同城件", Value="CITYPIECE"}
            };
            this.cmb_TRANSPORTTYPE.DataSource = listBeans;
            this.cmb_TRANSPORTTYPE.DisplayMember = "Name";
            this.cmb_TRANSPORTTYPE.ValueMember = "Value";
        }

        public void SetView()
        {
            string dbinsure = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", "");
            string dbinsurechecked = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "");
            string dbTRANSPORTTYPE = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "SVC_TRANSPORTTYPE", "");
            //时效类型
            if (!string.IsNullOrEmpty(dbTRANSPORTTYPE))
            {
                cmb_TRANSPORTTYPE.SelectedValue = dbTRANSPORTTYPE;
            }
            // Only the exact string "true" checks the box, and the stored amount is trimmed before
            // display; otherwise neither control is touched.
            if (!string.IsNullOrEmpty(dbinsurechecked) && dbinsurechecked == "true")//保价
            {
                this.chkdebangwuliu_insure.Checked = true;
                this.txtdeebangwuliu_insurevalue.Text =dbinsure.Trim();
            }
        }

        public void SaveValue()
        {
            // The time-limit code is written every time. The insured amount is stored trimmed and
            // only while the box is checked; otherwise just the "false" flag is written.
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "SVC_TRANSPORTTYPE", this.cmb_TRANSPORTTYPE.SelectedValue.ToString());
            if (this.chkdebangwuliu_insure.Checked)
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "true");
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureValue", this.txtdeebangwuliu_insurevalue.Text.Trim());
            }
            else
            {
                ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "TBServiceSInsureCheckedValue", "false");
            }
        }
    }
}
