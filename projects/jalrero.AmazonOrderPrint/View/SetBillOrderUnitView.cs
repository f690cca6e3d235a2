/*
 * Lets the user toggle two order-merging options, saving each change to the user config as soon as
 * a box is clicked; the OK button only closes the form. Each stored flag is the inverse of its
 * check box, so InitView negates what it reads when loading the saved state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;


namespace jalrero.AmazonOrderPrint.View
{
    public partial class SetBillOrderUnitView :DevExpress.XtraEditors.XtraForm
    {

        public SetBillOrderUnitView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public void InitView()
        {

            bool isShow = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "AmazonUniteShow", "AmazonUniteShow", ""));
            // Example: a stored true leaves the box unchecked.
            chkDisplay.Checked = !isShow;

            bool isUnite = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "AmazonUnite", "AmazonIsUnite", ""));
            chkUnite.Checked = !isUnite;
        }
        #region 点击事件

        void chkUnite_CheckedChanged(object sender, EventArgs e)
        {
            // Negated so the stored flag stays the inverse of the box, matching InitView; when
            // InitView changes Checked, this handler rewrites the same value.
            bool isUnite = !chkUnite.Checked;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "AmazonUnite", "AmazonIsUnite", DataConvert.ToString(isUnite));
        }

        private void chkDisplay_CheckedChanged(object sender, EventArgs e)
        {
            bool isShow = !chkDisplay.Checked;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "AmazonUniteShow", "AmazonUniteShow", DataConvert.ToString(isShow));
        }
        private void btOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
