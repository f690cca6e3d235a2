/*
 * Lets the user toggle two merge-related settings that are saved to the user config as soon as a
 * box changes. The stored values are the inverse of the check marks: a checked box writes "False".
 * OK only closes the form.
 */
using System;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;

namespace jalrero.YZOrderPrint.View
{
    /// <summary>
    /// 合并功能设置界面VIEW层
    /// </summary>
    public partial class SetBillOrderUnitView : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// 合并功能设置
        /// </summary>
        public SetBillOrderUnitView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 初始化本界面
        /// </summary>
        public void InitView()
        {
            // The stored values are negated here and again in the handlers, so reading and writing
            // stay in step. For example, a stored "True" leaves the box unchecked.
            bool isShow = Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "YZUniteShow", "YZUniteShow", ""));
            // Setting Checked here raises CheckedChanged when the value changes, which writes the
            // same value back.
            chkDisplay.Checked = !isShow;
            bool isUnted = Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "YZUnite", "YZIsUnite", ""));
            chkUnite.Checked = !isUnted;
        }

        /// <summary>
        /// 启动自动分拣可合并订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkUnite_CheckedChanged(object sender, EventArgs e)
        {
            bool isAunt = !chkUnite.Checked;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "YZUnite", "YZIsUnite", Renrafen.CommonUtil.DataConvert.ToString(isAunt));
        }

        /// <summary>
        /// 合并提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkDisplay_CheckedChanged(object sender, EventArgs e)
        {
            bool isShow = !chkDisplay.Checked;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "YZUniteShow", "YZUniteShow", Renrafen.CommonUtil.DataConvert.ToString(isShow));
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // The settings were already saved when each box changed, so closing needs no extra
            // step.
            Close();
        }
    }
}
