/*
 * Lets the user switch two merge options, each checkbox tied to a user-config flag that is stored
 * inverted, so a ticked box means the stored value is false. InitView loads both flags into the
 * boxes, and each box's change handler writes its inverted state straight back, so there is no
 * separate save step and the OK button only closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.View
{
    public partial class SetBillOrderUnitView : DevExpress.XtraEditors.XtraForm
    {
        public SetBillOrderUnitView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitView()
        {
            bool show = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig",
                "SnUniteShow", "SnUniteShow", ""));
            // Setting Checked here can raise the CheckedChanged handler, which writes the same
            // flag back to the config.
            this.chkDisplay.Checked = !show;
            bool isunite = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig",
                "SnUnite", "SnIsUnite", ""));
            this.chkUnite.Checked = !isunite;
        }

        private void chkUnite_CheckedChanged(object sender, EventArgs e)
        {
            // For example, ticking the box stores false and clearing it stores true.
            bool isunite =this.chkUnite.Checked?false:true;
            ToolServer.ConfigData.SetUserConfig("AppConfig",
                "SnUnite", "SnIsUnite", DataConvert.ToString(isunite));
   
        }

        private void chkDisplay_CheckedChanged(object sender, EventArgs e)
        {
            bool show = this.chkDisplay.Checked ? false : true;
            ToolServer.ConfigData.SetUserConfig("AppConfig",
                "SnUniteShow", "SnUniteShow", DataConvert.ToString(show));
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
