/*
 * A settings dialog whose two checkboxes each mirror a user config flag in inverted form. InitView
 * must be called after construction to load the flags, each checkbox change saves at once, and the
 * OK button only closes the form.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.YHDOrderPrint.View
{
    public partial class SetBillOrderUnitView : XtraForm
    {
        public SetBillOrderUnitView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;

        }
        /// <summary>
        ///  初始化视图
        /// </summary>
        public void InitView()
        {
            // The stored flag is negated for display, so a stored true shows an unchecked box;
            // setting Checked here can fire the change handlers, which write the same value back.
            bool message = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "YHDUniteShow", "YHDUniteShow", ""));
            chkDisplay.Checked = !message;

            bool unite = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "YHDUnite", "YHDIsUnite", ""));
            chkUnite.Checked = !unite;


        }

        private void chkUnite_CheckedChanged(object sender, EventArgs e)
        {
            // Negating again before saving keeps the stored value consistent with InitView's
            // inversion.
            bool isChecked = !chkUnite.Checked;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "YHDUnite", "YHDIsUnite", DataConvert.ToString(isChecked));
        }

        private void chkDisplay_CheckedChanged(object sender, EventArgs e)
        {
            bool isChecked = !chkDisplay.Checked;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "YHDUniteShow", "YHDUniteShow", DataConvert.ToString(isChecked));
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // The change handlers have already saved everything.
            this.Close();
        }

        
    }
}
