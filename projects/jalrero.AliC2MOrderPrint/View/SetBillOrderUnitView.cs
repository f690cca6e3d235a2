// SetBillOrderUnitView: no part of this tool holds it; written after the Taobao order tool's SetBillOrderUnitView (projects/jalrero.OrderPrint/View/SetBillOrderUnitView.cs), in this tool's namespace.
// The order-merge settings window that OrderListPresenter.SetBillOrderUnite opens (no part of this tool holds it): written after the YHD tool's copy (part 094), with this tool's settings (TaoBaoUnite, TaoBaoUniteShow) that OrderListPresenter reads.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.AliC2MOrderPrint.View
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
            // The stored flags hold the inverse of each checkbox, so a stored false shows the box
            // checked. The handlers below write back the negation.
            bool message = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "TaoBaoUniteShow", "TaoBaoUniteShow", ""));
            // Setting Checked here raises CheckedChanged when the state changes, which writes back
            // the same stored value.
            chkDisplay.Checked = !message;

            bool unite = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "TaoBaoUnite", "TaoBaoIsUnite", ""));
            chkUnite.Checked = !unite;


        }

        private void chkUnite_CheckedChanged(object sender, EventArgs e)
        {
            // Negated to keep the inverted sense read in InitView.
            bool isChecked = !chkUnite.Checked;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "TaoBaoUnite", "TaoBaoIsUnite", DataConvert.ToString(isChecked));
        }

        private void chkDisplay_CheckedChanged(object sender, EventArgs e)
        {
            bool isChecked = !chkDisplay.Checked;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "TaoBaoUniteShow", "TaoBaoUniteShow", DataConvert.ToString(isChecked));
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        
    }
}
