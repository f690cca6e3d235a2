/*
 * A form for two user settings under "AppConfig": the merge prompt and the auto-sorting of
 * mergeable orders. InitView loads each stored flag into its checkbox inverted, and each checkbox
 * change writes the inverse straight back, so a box is checked exactly when its stored flag is
 * false. InitView must be called before showing, or the boxes start unchecked.
 */
using System;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.SoldaFen.View
{
    public partial class SetBillOrderUnitView : DevExpress.XtraEditors.XtraForm
    {
        public SetBillOrderUnitView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void InitView()
        {
            bool showOriointTipe = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "FCCUniteShow", "FCCUniteShow", ""));
            // Stored "true" shows unchecked. Setting Checked raises the change handler when the
            // state flips, which rewrites the same stored value.
            chkDisplay.Checked = !showOriointTipe;

            bool isUnitOrder = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "FCCUnite", "FCCIsUnite", ""));
            chkUnite.Checked = !isUnitOrder;
        }

        /// <summary>
        /// 开启自动分拣可合并订单功能。
        /// </summary>
        private void chkUnite_CheckedChanged(object sender, EventArgs e)
        {
            // Saved on every toggle, so changes persist without pressing OK.
            var flag = !chkUnite.Checked;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "FCCUnite", "FCCIsUnite", DataConvert.ToString(flag));
        }

        /// <summary>
        /// 开启合并提示功能。
        /// </summary>
        private void chkDisplay_CheckedChanged(object sender, EventArgs e)
        {
            var flag = !chkDisplay.Checked;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "FCCUniteShow", "FCCUniteShow", DataConvert.ToString(flag));
        }

        /// <summary>
        /// 确定。
        /// </summary>
        private void btOk_Click(object sender, EventArgs e)
        {
            // Settings are already saved, so this only closes.
            Close();
        }
    }
}
