/*
 * Keeps one delivery choice, SELF or SEND, for the carrier in _cpCode, stored under key _cpCode +
 * "-SERVICE" in section TBService. Initalztieekypaisong binds the list, SetView restores the saved
 * value and SaveValue writes the current one.
 */
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings
{
    public partial class ucZTIEKY : UserControl
    {
        public ucZTIEKY()
        {
            this.InitializeComponent();
        }
        public String _cpCode { get; set; }

        /// <summary>
        /// SELF comes first, so it stays selected after binding until SetView finds a saved value.
        /// </summary>
        public void Initalztieekypaisong()
        {
            List<Bean> datalist = new List<Bean>();
            
            datalist.Add(new Bean { Name = "自提", Value = "SELF" });
            datalist.Add(new Bean { Name = "派送", Value = "SEND" });
            cmbztieky_paisong.DataSource = datalist;
            cmbztieky_paisong.DisplayMember = "Name";
            cmbztieky_paisong.ValueMember = "Value";
        }

        public void SetView()
        {
            String appZTIEKY_paisong = ConfigData.GetUserConfig("AppConfig", "TBService", this._cpCode + "-SERVICE", "");
            if (!string.IsNullOrEmpty(appZTIEKY_paisong))
            {
                cmbztieky_paisong.SelectedValue = appZTIEKY_paisong;
            }
        }

        public void SaveValue()
        {
            // Writes the selected Value directly, with no empty check, since the list has no blank
            // entry.
            ConfigData.SetUserConfig("AppConfig", "TBService", this._cpCode + "-SERVICE", this.cmbztieky_paisong.SelectedValue.ToString());
        }
    }
}
