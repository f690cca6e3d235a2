/*
 * Shows a two-option choice dialog and records the choice in BtState, 0 for the first option and 1
 * for the second. The constructor sets the title, both explanation labels and both radio captions
 * from isZhuzhu, so one layout serves two wordings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.PDDOrderPrint.View
{
    /// <summary>
    /// 启动时的选择界面
    /// </summary>
    public partial class OnStartButtonView : DevExpress.XtraEditors.XtraForm
    {
        public OnStartButtonView(bool isZhuzhu)
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            // The else branch repeats the designer's default texts, so each mode sets every
            // caption itself.
            if (isZhuzhu)
            {
                lblPageMessage.Text = "1、物流单号批量提交:查询物流信息之前请先提交物流单号";
                labelControl1.Text = "2、物流单号批量查询及发货:可批量查询到物流信息，并选择可发货的订单\r\n进行批量发货";
                this.Text = "物流信息查询";
                radSearch.Text = "物流单号批量提交";
                radioCheck.Text = "物流单号批量查询及发货";
            }
            else
            {
                lblPageMessage.Text = "1、预发货检测:检测快递揽收信息，避免提前发货被平台误判为虚假发货";
                labelControl1.Text = "2、异常物流跟踪:查询物流超时未签收、超时无更新问题,方便及时跟踪，\r\n避免被平台误判为虚假发货"; 
                this.Text = "虚假发货预防";
                radSearch.Text = "预发货检测";
                radioCheck.Text = "异常物流跟踪";
            }
        }

 

        private void btnCheckExpress_Click(object sender, EventArgs e)
        {
            // radSearch starts checked, so an untouched dialog yields BtState 0.
            if (this.radSearch.Checked)
            {
                this.BtState = 0;
            }
            else
            {
                this.BtState = 1;
            }
            // For a form shown with ShowDialog, setting DialogResult closes it, so no Close call
            // is needed.
            this.DialogResult = DialogResult.OK;
            
        }

        private void btnSearchkExpress_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
